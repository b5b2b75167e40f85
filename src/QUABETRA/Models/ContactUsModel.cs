/*
 * Data shapes for the contact flow: validated form input, the fields of an outgoing email, and a
 * verification result carrying only a success flag.
 */
using System.ComponentModel.DataAnnotations;

namespace QUABETRA.Models
{
    public class ContactUsModel
    {
        [Required]
        public string Name { get; set; }
        [Required]
        public string Surname { get; set; }
        /// <summary>
        /// Optional: it has no validation attributes.
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Must be present and also pass the EmailAddress format check.
        /// </summary>
        [Required, EmailAddress]
        public string Email { get; set; }
        [Required]
        public string Comment { get; set; }
    }

    public class MessageContent
    {
        public string Subject { get; set; }
        public string ReceiverAddress { get; set; }
        public string CopiedReceiver { get; set; }
        public string MessageContentBody { get; set; }
    }

    public class RecaptchaResponse
    {
        public bool Success { get; set; }
    }
}
