// Stand-in for the maker's CUtils (Welravia.Web.Utils): search text for the procedures' LIKE, and mail
// sent by System.Net.Mail to the pickup folder that the setting BACKEND_MAIL_PICKUP names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace Welravia.Web.Utils
{
    public static class CUtils
    {
        /// <summary>Setting: the folder each mail is written to as a file.</summary>
        public static string MailPickupFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("BACKEND_MAIL_PICKUP")
                    ?? Path.Combine(Path.GetTempPath(), "backend-mail");
            }
        }

        /// <summary>
        /// The user's words as one LIKE pattern: each word in turn, anything between them; LIKE's own
        /// wildcards are escaped. No words give an empty string, which the procedures take as "all".
        /// </summary>
        public static string ParseSQLSearchText(string text)
        {
            string[] words = (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            return "%" + string.Join("%", words.Select(w => w.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_"))) + "%";
        }

        public static void SendEmail(string To, string From, string CC, string Subject, string Body, bool IsBodyHtml = true, IEnumerable<Attachment> Attachments = null, string BCC = "")
        {
            Directory.CreateDirectory(MailPickupFolder);
            using (MailMessage message = new MailMessage(From, To, Subject, Body) { IsBodyHtml = IsBodyHtml })
            using (SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = MailPickupFolder })
            {
                if (!string.IsNullOrEmpty(CC))
                {
                    message.CC.Add(CC);
                }
                if (!string.IsNullOrEmpty(BCC))
                {
                    message.Bcc.Add(BCC);
                }
                foreach (Attachment attachment in Attachments ?? Enumerable.Empty<Attachment>())
                {
                    message.Attachments.Add(attachment);
                }
                client.Send(message);
            }
        }
    }
}
