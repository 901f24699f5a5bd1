/*
 * Mail contract: configure the SMTP server and credentials, build a message, then send it.
 */
using System.Threading.Tasks;
using LorviNo.Core.Services.Mail.Models;

namespace LorviNo.Core.Services.Mail
{
    public interface IMailService
    {
        void ConfigureService(string smtpServer, int port, string email, string password);
        MailService.MessageBuilder CreateBuilder();
        Task SendMail(MailMessage message);
    }
}
