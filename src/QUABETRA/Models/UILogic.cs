/*
 * Turns a MessageContent into an HTML mail and sends it synchronously.
 */
using System.Net.Mail;

namespace QUABETRA.Models
{
    public static class UILogic
    {
        public static void SendNotificationEmailForm(MessageContent content)
        {
            var message = new MailMessage { Subject = content.Subject, Body = content.MessageContentBody, IsBodyHtml = true };
            message.To.Add(content.ReceiverAddress);
            // Add throws on a null or empty address, so a CC recipient is required.
            message.CC.Add(content.CopiedReceiver);
            new SmtpClient().Send(message);
        }
    }
}
