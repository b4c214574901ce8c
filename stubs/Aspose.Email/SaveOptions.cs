// Stand-in for Aspose.Email's SaveOptions and MapiMessage.Save: writes the message as EML through MimeKit.
using System;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class SaveOptions
    {
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
    }
}

namespace Aspose.Email.Mapi
{
    public partial class MapiMessage
    {
        public void Save(string path, SaveOptions options)
        {
            using (var stream = File.Create(path))
            {
                Save(stream, options);
            }
        }

        /// <summary>
        /// The options argument is ignored and the output is always EML. In Aspose.Email, the
        /// SaveOptions passed choose the format, such as MSG or EML.
        /// </summary>
        public void Save(Stream stream, SaveOptions options)
        {
            var message = new MimeMessage();
            if (!string.IsNullOrEmpty(SenderEmailAddress))
            {
                message.From.Add(new MailboxAddress(SenderName, SenderEmailAddress));
            }
            else
            {
                message.Headers.Remove(HeaderId.From);
            }
            foreach (var recipient in Recipients)
            {
                if (string.IsNullOrEmpty(recipient.EmailAddress))
                {
                    continue;
                }
                var address = new MailboxAddress(recipient.DisplayName, recipient.EmailAddress);
                if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                {
                    message.Cc.Add(address);
                }
                else if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                {
                    message.Bcc.Add(address);
                }
                else
                {
                    message.To.Add(address);
                }
            }
            if (Subject != null)
            {
                message.Subject = Subject;
            }
            else
            {
                message.Headers.Remove(HeaderId.Subject);
            }
            if (ClientSubmitTime != DateTime.MinValue)
            {
                message.Date = new DateTimeOffset(ClientSubmitTime);
            }
            else
            {
                message.Headers.Remove(HeaderId.Date);
            }
            var builder = new BodyBuilder();
            if (!string.IsNullOrEmpty(BodyHtml))
            {
                builder.HtmlBody = BodyHtml;
            }
            if (!string.IsNullOrEmpty(Body))
            {
                builder.TextBody = Body;
            }
            foreach (var attachment in Attachments)
            {
                builder.Attachments.Add(attachment.LongFileName, attachment.BinaryData);
            }
            message.Body = builder.ToMessageBody();
            var format = FormatOptions.Default.Clone();
            format.NewLineFormat = NewLineFormat.Dos;
            message.WriteTo(format, stream);
        }
    }
}
