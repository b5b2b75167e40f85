/*
 * Handles a contact form. The GET action shows the empty form. The POST action checks model
 * validation, verifies the reCAPTCHA token, fills an HTML email template with the submitted fields
 * and sends it to the configured contact address, with the sender copied. On success it stores a
 * message in TempData and redirects to the GET action, so refreshing the page does not post again.
 * On any failure it shows the form again with the entered model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Net.Http;
using QUABETRA.Models;
using Newtonsoft.Json;
using System.Configuration;

namespace QUABETRA.Controllers
{
    public class ContactController : Controller
    {
        // GET: Contact
        public ActionResult Index()
        {
            return View();
        }

        // POST: Contact
        [HttpPost]
        public async System.Threading.Tasks.Task<ActionResult> Index(ContactUsModel model)
        {
            if (ModelState.IsValid) {
                // The captcha is verified only after model validation passes, so invalid input
                // never triggers the network call.
                bool recaptchaValid = await ValidateRecaptchaAsync();

                if (recaptchaValid.Equals(false))
                {
                    // An empty key makes this a form-level error rather than one attached to a
                    // field.
                    ModelState.AddModelError("", "Please verify that you are human by clicking the 'recpcha' validation box");
                    return View(model);
                }

                string templateItem = Server.MapPath("~/Templates/") + "EmailContact.html";
                string EmailBody = System.IO.File.ReadAllText(templateItem);

                // Each Replace swaps every occurrence of the literal placeholder. A placeholder
                // missing from the template is simply left out, and a null field value removes the
                // placeholder.
                EmailBody = EmailBody.Replace("{Name}", model.Name);
                EmailBody = EmailBody.Replace("{Surname}", model.Surname);
                EmailBody = EmailBody.Replace("{Phone}", model.Phone);
                EmailBody = EmailBody.Replace("{Email}", model.Email);
                EmailBody = EmailBody.Replace("{Comment}", model.Comment);

                MessageContent mail = new MessageContent();
                mail.Subject = "LET US CONTACT YOU";
                mail.ReceiverAddress = System.Configuration.ConfigurationManager.AppSettings["ContactEmail"];
                mail.CopiedReceiver = model.Email;
                mail.MessageContentBody = EmailBody;

                UILogic.SendNotificationEmailForm(mail);

                // TempData carries the message across the redirect to the GET action.
                TempData["Success"] = "Thank you, your comment has been sent";
                return RedirectToAction("Index");
            }
            return View(model);
        }


        private async System.Threading.Tasks.Task<bool> ValidateRecaptchaAsync()
        {
            using (var client = new HttpClient())
            {
                var secret = ConfigurationManager.AppSettings["recaptchaSecret"];
                // The reCAPTCHA widget posts its token in this form field.
                var resp = Request.Form["g-recaptcha-response"];
                HttpResponseMessage response = await client.PostAsync($"{ConfigurationManager.AppSettings["recaptchaVerifyUrl"]}?secret={secret}&response={resp}&remoteip={Request.UserHostAddress}", null);
                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    RecaptchaResponse output = JsonConvert.DeserializeObject<RecaptchaResponse>(content);
                    return output.Success;
                }
                // A non-success HTTP status counts as failed verification.
                return false;
            }
        }
    }
}
