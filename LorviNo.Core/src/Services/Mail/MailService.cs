/*
 * Defines an abstract mail sender whose subclasses implement SendMail, a fluent builder for its
 * messages, and a report sender built on them. ReportMailService first stores SMTP settings on the
 * injected service through ConfigureService. It then builds a message with one attachment over the
 * caller's stream and awaits SendMail. Configurator is replaced on every ConfigureService call, so
 * the settings in effect are always the last ones written.
 */
using System.IO;
using System.Threading.Tasks;
using LorviNo.Core.Services.Mail.Models;

namespace LorviNo.Core.Services.Mail
{
    public abstract class MailService : IMailService
    {
        public abstract Task SendMail(MailMessage message);

        public void ConfigureService(string smtpServer, int port, string email, string password)
        {
            Configurator = new MailServiceConfiguration(smtpServer, port, email, password);
        }

        /// <summary>
        /// Each builder wraps exactly one MailMessage created in its constructor. Setters change
        /// that message and return the builder for chaining. Build hands back the same instance, so
        /// setter calls made after Build still change the message already returned.
        /// </summary>
        public class MessageBuilder
        {
            private readonly MailService _mailService;
            private readonly MailMessage _message;

            public MessageBuilder(MailService mailService)
            {
                _mailService = mailService;
                _message = new MailMessage();
            }

            /// <summary>
            /// A second call replaces the sender rather than adding one; SetReceiver behaves the
            /// same way.
            /// </summary>
            public MessageBuilder SetSender(string name, string mailAddress)
            {
                _message.From = new MailAccount
                {
                    Name = name,
                    EmailAddress = mailAddress
                };

                return this;
            }

            public MessageBuilder SetReceiver(string name, string mailAddress)
            {
                _message.To = new MailAccount
                {
                    Name = name,
                    EmailAddress = mailAddress
                };

                return this;
            }

            public MessageBuilder SetText(string text)
            {
                _message.Text = text;
                return this;
            }

            public MailMessage Build()
            {
                return _message;
            }

            /// <summary>
            /// Parts accumulate: each call appends one more attachment and none are removed.
            /// </summary>
            public MessageBuilder AttachMediaFile(MediaAttachmentPart csvAttachment)
            {
                _message.Parts.Add(csvAttachment);
                return this;
            }
        }

        /// <summary>
        /// Null until ConfigureService has run at least once.
        /// </summary>
        public MailServiceConfiguration Configurator { get; private set; }

        public MessageBuilder CreateBuilder()
        {
            return new MessageBuilder(this);
        }
    }

    /// <summary>
    /// Immutable snapshot of the SMTP settings; all four values are fixed by the constructor.
    /// </summary>
    public class MailServiceConfiguration
    {
        public string SmtpServer { get; }

        public int Port { get; }

        public string Email { get; }

        public string Password { get; }

        public MailServiceConfiguration(string smtpServer, int port, string email, string password)
        {
            SmtpServer = smtpServer;
            Port = port;
            Email = email;
            Password = password;
        }
    }

    public class ReportMailService : IReportMailService
    {
        private const string EanListSmtpServer = "smtp.mail.example";
        private const int EanListSmtpPort = 465;
        private const string EanListSmtpSender = "reports@mail.example";
        private const string EanListSmtpPassword = "<SMTP_PASSWORD>";
        private readonly IMailService _mailService;

        public ReportMailService(IMailService mailService)
        {
            _mailService = mailService;
        }

        /// <summary>
        /// Configures the shared mail service on every call before building, so this report always
        /// goes out with these constants even if other code configured the service differently.
        /// </summary>
        public async Task SendReport(string email, string attachmentName, Stream csvStream)
        {
            _mailService.ConfigureService(EanListSmtpServer, EanListSmtpPort, EanListSmtpSender, EanListSmtpPassword);
            // The media type is given as two parts, "application" plus the spreadsheet subtype.
            // The caller's stream is passed as is, without rewinding or copying.
            var attachmentPart = new MediaAttachmentPart(attachmentName, "application", "vnd.openxmlformats-officedocument.spreadsheetml.sheet", csvStream);

            // The recipient address is used as both the display name and the address; the body
            // text is a fixed string.
            var message = _mailService.CreateBuilder()
                                      .SetReceiver(email, email)
                                      .SetSender("LorviNo Ean result sender", EanListSmtpSender)
                                      .SetText("Raport zeskanowanych kodów w załączniku")
                                      .AttachMediaFile(attachmentPart)
                                      .Build();
            await _mailService.SendMail(message);
        }
    }
}
