/*
 * Submits a training's knowledge-test answers and then marks the training finished, showing an
 * alert or an error sidebar depending on the outcome. The command reads everything it needs from
 * the footer: the training id, the test commands, the trainings service and the view model. It
 * also toggles the footer's IsLoading flag around the network work. A single
 * CancellationTokenSource acts as the in-progress flag: an execution that finds it null starts a
 * run, and an execution that finds it set cancels the running one. Answers are posted one command
 * at a time, the first failure stops the loop, and the finish call is made only after the upload
 * result reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Models.Trainings
{
    /// <summary>
    /// Builds the guarded async command behind the test footer's finish button; it keeps no
    /// training data of its own.
    /// </summary>
    public class FinishTrainingCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly TrainingTestFooter _footer;
        private readonly IUserDialogs _userDialogs;
        private readonly IResourceHelper _resourceHelper;
        /// <summary>
        /// Non-null only while a finish run is in flight; whether it exists decides if an execution
        /// starts a run or cancels one.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        
        /// <summary>
        /// Dialogs and resource helper come from the MvvmCross IoC container, so both must be
        /// registered before the footer builds this command.
        /// </summary>
        public FinishTrainingCommandBuilder(TrainingTestFooter footer)
        {
            _footer = footer;
            _userDialogs = Mvx.IoCProvider.Resolve<IUserDialogs>();
            _resourceHelper = Mvx.IoCProvider.Resolve<IResourceHelper>();
        }

        protected override async Task ExecuteCommandAction()
        {
            // Taps are ignored while the footer has input disabled.
            if(_footer.InputDisabled)
            {
                return;
            }
            
            // Without a training id there is nothing to upload or finish, so the command does
            // nothing.
            if (_footer.TrainingId is null)
            {
                return;
            }

            // The first tap starts the run; a tap while a run exists falls to the else branch and
            // cancels it.
            if(_cancellationTokenSource is null)
            {
                _cancellationTokenSource = new CancellationTokenSource();

                try
                {
                    // IsLoading also blanks the footer's button text through FinishTrainingText;
                    // the finally block turns it back off.
                    _footer.IsLoading = true;
                    // The alert starts out configured for failure; the success branch overwrites
                    // its title, message and OK text before showing it.
                    var alertConfig = new AlertConfig
                       {
                        AndroidStyleId = _resourceHelper?.TaskInProgressConfirmDialogStyle,
                        Title = UserInterface.TaskInfo_Training_Title_Fail,
                        OkText = UserInterface.TaskInfo_Training_Button_Fail
                    };

                    // Only KnowledgeTest commands are uploaded; for example, three test commands
                    // with one KnowledgeTest among them give a single PostAnswers call.
                    var uploadResultsResponse = await UploadResults(_footer.TrainingId.Value, _footer.TestCommands.Where(x => x.OptionType == OptionType.KnowledgeTest).ToList());
                    
                    if(uploadResultsResponse.IsSuccess is false)
                    {
                        // A failure whose formatted messages contain the text of 474 shows the
                        // failure alert and sends the user back to the content. Any other failure
                        // only shows the sidebar and leaves the user on the test.
                        if(uploadResultsResponse.FormattedErrorMessages.Contains(474.ToString()))
                        {
                            alertConfig.Message = UserInterface.TaskInfo_Training_Message_Fail;
                            await _userDialogs.AlertAsync(alertConfig);

                            _footer.ViewModel.GoBackToContent();
                            return;
                        }
                        
                        ShowErrorSidebar(uploadResultsResponse.FormattedErrorMessages);
                        return;
                    }

                    // Reached only when the upload result reported success; the same token lets a
                    // second tap cancel this call too.
                    var markTrainingAsFinishedResponse = await _footer.TrainingsService.MarkTrainingAsFinished(_footer.TrainingId.Value, _cancellationTokenSource.Token);
                    if(markTrainingAsFinishedResponse.IsSuccess)
                    {
                        alertConfig.Title = UserInterface.TaskInfo_Training_Title_Success;
                        alertConfig.Message = UserInterface.TaskInfo_Training_Message_Success;
                        alertConfig.OkText = UserInterface.TaskInfo_Training_Button_Success;

                        await _userDialogs.AlertAsync(alertConfig);

                        // CompleteTraining runs only after the user dismisses the success alert,
                        // because AlertAsync is awaited first.
                        _footer.ViewModel.CompleteTraining();
                    }
                    else
                    {
                        ShowErrorSidebar(markTrainingAsFinishedResponse.FormattedErrorMessages);
                    }
                }
                catch(OperationCanceledException)
                {
                    // A cancelled run returns quietly with no alert or sidebar; the finally block
                    // still resets the loading state.
                    _cancellationTokenSource = null;
                    return;
                }
                finally
                {
                    _footer.IsLoading = false;
                    // Clearing the source lets the next tap start a fresh run.
                    _cancellationTokenSource = null;
                }
            }
            else
            {
                // Cancelling the shared token reaches the awaited service calls of the running
                // execution, which ends in its OperationCanceledException handler if those calls
                // observe the token.
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Publishes an error sidebar through the shared messenger with the given message and a
        /// fixed Duration of 4000.
        /// </summary>
        private void ShowErrorSidebar(string message)
            => ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
            {
                Title = UserInterface.ErrorOccured,
                Message = message,
                Duration = 4000,
                SidebarType = SidebarType.Error
            }));

        /// <summary>
        /// Posts each command's answers in order and returns the first failing response, or the
        /// last response if all succeed. With no commands it returns a newly constructed Response.
        /// It uses _cancellationTokenSource, so it must only run inside an active run.
        /// </summary>
        private async Task<Response> UploadResults(int trainingId, IEnumerable<TrainingCommand> commands)
        {
            var markTrainingAsFinishedResponse = new Response();
            foreach (var command in commands)
            {
                var answers = command.ToCommandAnswers();
                markTrainingAsFinishedResponse = await _footer.TrainingsService.PostAnswers( trainingId, answers, _cancellationTokenSource.Token);
                if (!markTrainingAsFinishedResponse.IsSuccess)
                {
                    return markTrainingAsFinishedResponse;
                }
            }

            return markTrainingAsFinishedResponse;
        }
    }
}
