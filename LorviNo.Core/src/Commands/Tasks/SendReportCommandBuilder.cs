/*
 * Asks for an email address and, once it contains the task's report domain, emails a CSV report
 * and proceeds with the task. The prompt repeats until a matching address is entered or the user
 * cancels. The report lists each entry of ComparableData with a flag showing whether the scanned
 * list contains it, and it is sent as an in-memory stream through the report mail service. Every
 * exit from the loop publishes a ChangeSoftInputStateMessage with false.
 */
using MvvmCross;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Mail;
using static LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.Commands.Tasks
{
    public class SendReportCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly TaskCommandEanList _taskCommandEanList;
        private readonly IReportMailService _reportService;
        private readonly IUserDialogs _userDialogs;

        public SendReportCommandBuilder(TaskCommandEanList taskCommandEanList, IReportMailService reportService)
        {
            _taskCommandEanList = taskCommandEanList;
            _reportService = reportService;

            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
        }

        protected override async Task ExecuteCommandAction()
        {
            while (true)
            {
                // Both dialog configurations are rebuilt on every pass of the loop.
                // IResourceHelper is resolved here without a null check.
                var mailDialogConfig = new PromptConfig()
                {
                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                    Placeholder = UserInterface.ScanReport_Placeholder,
                    Title = UserInterface.ScanReport_Title,
                    OkText = UserInterface.Dialog_Ok,
                    CancelText = UserInterface.Dialog_Cancel,
                    InputType = InputType.Email
                };

                var wrongDomainDialogConfig = new ConfirmConfig()
                {
                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                    Title = UserInterface.ScanReport_Title,
                    Message = UserInterface.ScanReport_WrongDomain,
                    OkText = UserInterface.ScanReport_WillTypeOnceMore,
                    CancelText = UserInterface.Dialog_Cancel
                };

                var mail = await _userDialogs.PromptAsync(mailDialogConfig);

                // Cancelling the prompt leaves the loop without sending anything, but the message
                // after the loop is still published.
                if (!mail.Ok)
                {
                    break;
                }

                // The domain check is a plain substring test. For a domain value of "@shop", any
                // text containing "@shop" anywhere passes.
                if (mail.Text.Contains(_taskCommandEanList.ReportEmailDomain))
                {
                    var csvReport = await PrepareCsvReport();

                    // The stream is disposed only after SendReport has completed.
                    using (var stream = await GenerateStreamFromString(csvReport))
                    {
                        // A null Authorization makes both name parts empty, giving the file name
                        // "_.csv".
                        var fileName = $"{LorviNoSettings.Authorization?.User.FirstName}_{LorviNoSettings.Authorization?.User.ClientId}.csv";
                        await _reportService.SendReport(mail.Text, fileName, stream);
                    }

                    // EmailSent is set before ProceedCommand runs, so the command already sees the
                    // flag.
                    _taskCommandEanList.EmailSent = true;

                    _taskCommandEanList.ProceedCommand.Execute(null);

                    break;
                }

                // OK here means "type once more" and returns true, which repeats the loop after a
                // half-second delay. Cancel returns false and leaves the loop.
                var cancel = await _userDialogs.ConfirmAsync(wrongDomainDialogConfig);

                if (!cancel)
                {
                    break;
                }

                await Task.Delay(500);
            }

            Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
        }

        /// <summary>
        /// Builds one header line and then one line per ComparableData entry. The last column is
        /// the bool from Contains written as True or False, for example "123;Milk;True". Contains
        /// uses the scanned collection's equality, so an entry counts as scanned only when the
        /// collection considers it equal. The work is synchronous and is wrapped in a completed
        /// task.
        /// </summary>
        private Task<string> PrepareCsvReport()
        {
            var result = new StringBuilder();
            result.Append("EAN;SKU;Scanned");
            result.AppendLine();
            foreach (var eanData in _taskCommandEanList.ComparableData)
            {
                result.Append($"{eanData.Ean};{eanData.ProductName};{_taskCommandEanList.EanListItemsCollection.Contains(eanData)}");
                result.AppendLine();
            }

            return Task.FromResult(result.ToString());
        }

        /// <summary>
        /// The StreamWriter is left undisposed because disposing it would also close the memory
        /// stream. After flushing, the position is reset to 0 so the mail service reads from the
        /// start. The writer uses its default UTF-8 encoding.
        /// </summary>
        private async Task<Stream> GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            await writer.WriteAsync(s);
            await writer.FlushAsync();
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }
    }
}
