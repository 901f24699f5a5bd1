/*
 * Emails a report stream to an address as a named attachment.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Mail
{
    public interface IReportMailService
    {
        Task SendReport(string email, string attachmentName, Stream csvStream);
    }
}
