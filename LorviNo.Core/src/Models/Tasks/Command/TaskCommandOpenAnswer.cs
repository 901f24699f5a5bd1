/*
 * Collects a free-text answer, keeps IsCompleted in step with it, and returns it as the API
 * response. Setting Answer raises the private OnTextChanged event, which the constructor turns
 * into an observable subscription on the main thread. Each value then sets IsAnswerEmpty and is
 * validated by Validate according to Model.ValidationType. NextCommand and CheckValueCommand rerun
 * the same validation on demand, and OnDispose ends the subscription.
 */
using System;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Base;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.OpenAnswerCommand)]
    public class TaskCommandOpenAnswer : TaskCommand<TaskCommandOpenAnswerPresentationModel>, IResponseToApi
    {
        /// <summary>
        /// Private event that only the Answer setter raises; it is the source wrapped by
        /// Observable.FromEvent in the constructor.
        /// </summary>
        private event Action<string> OnTextChanged;

        /// <summary>
        /// Holds the text subscription so OnDispose can end it; it stays null until the main-thread
        /// callback has run.
        /// </summary>
        private IDisposable DisposableAnswer;

        public TaskCommandOpenAnswer()
        {
            OptionType = OptionType.OpenAnswer;

            // The subscription is built on the main thread so SynchronizationContext.Current
            // captures the UI context (a main thread without one, as on a plain .NET host, observes
            // on the thread pool); answers typed before this callback runs raise no completion
            // update.
            Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                DisposableAnswer = Observable.FromEvent<string>(x => OnTextChanged += x, x => OnTextChanged -= x)
                                    .ObserveOn(SynchronizationContext.Current ?? new SynchronizationContext())
                                    .Subscribe(ans =>
                                    {
                                        IsAnswerEmpty = string.IsNullOrEmpty(ans);

                                        // An empty answer always leaves the task incomplete
                                        // whatever the validation type; with Regular, any
                                        // non-empty text completes it.
                                        if (IsAnswerEmpty)
                                        {
                                            IsCompleted = false;
                                            return;
                                        }
                                        
                                        IsCompleted = Validate(ans);
                                    });
            });
        }

        private bool Validate(string answer)
        {
            // Regular checks the given answer itself for text; an
            // unknown validation type never validates.
            return Model.ValidationType switch
            {
                ApiTaskCommandOpenAnswer.OpenAnswerValidationType.Regular => !string.IsNullOrEmpty(answer),
                ApiTaskCommandOpenAnswer.OpenAnswerValidationType.OnlyFirstname => ValidateName(answer),
                ApiTaskCommandOpenAnswer.OpenAnswerValidationType.Document => ValidateDocument(answer),
                _ => false
            };
        }

        public string Hint
        {
            // The hint is stored as given and passed through TrimHTML each time it is read.
            get => Model.Hint.TrimHTML();
            set => Model.Hint = value;
        }

        public override string Answer 
        {
            get => Model.Answer;
            set
            {
                // Repeating the current value returns here, so IsUploaded is not reset and no
                // validation runs.
                if(value == Model.Answer) return;
                
                Model.Answer = value;
                // A changed answer counts as not yet sent, and the event hands it to the
                // subscription for the completion update.
                IsUploaded = false;
                OnTextChanged?.Invoke(value);
            }
        }
        
        public bool IsAnswerEmpty
        {
            get => _isAnswerEmpty;
            set
            {
                if(_isAnswerEmpty == value) return;
                _isAnswerEmpty = value;
            }
        }

        /// <summary>
        /// On failure an error sidebar is shown and the task does not proceed; otherwise
        /// ProceedCommand runs. Each read of the property creates a new command instance.
        /// </summary>
        public ICommand NextCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (!Validate(Answer))
            {
                ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured, UserInterface.Fields_are_not_valid, Data.DataStructures.SidebarType.Error);
                return;
            }

            ProceedCommand.Execute();
        });

        private bool _isAnswerEmpty;

        /// <summary>
        /// Runs the same check as NextCommand but only reports an invalid answer and never
        /// proceeds.
        /// </summary>
        public override ICommand CheckValueCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (!Validate(Answer))
            {
                ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured, UserInterface.Fields_are_not_valid, Data.DataStructures.SidebarType.Error);
            }
        });

        protected override void OnDispose()
        {
            // The null-conditional covers disposal before the dispatcher callback has assigned the
            // subscription.
            DisposableAnswer?.Dispose();
            
            base.OnDispose();
        }

        /// <summary>
        /// Sends the raw Answer text without validating it.
        /// </summary>
        public string Response()
        {
            return Answer;
        }

        private bool ValidateName(string input)
        {
            // Matches one or more letters from A–Z, a–z and the listed accented letters, with
            // nothing else: "Abc" passes, while "Abc Def" and "" fail.
            Regex rg = new Regex(@"^[A-Za-zśąćźżęńłóŚĄĆŻŹĘŃŁÓ]+$");
            return rg.IsMatch(input);
        }

        private bool ValidateDocument(string input)
        {
            // Two or three uppercase ASCII letters followed by at least five digits and nothing
            // else: "ABC12345" passes, "AB1234" fails with only four digits, and "abc12345" fails
            // on lowercase.
            Regex rg = new Regex(@"^[A-Z]{2,3}[0-9]{5,}$");
            return rg.IsMatch(input);
        }
    }
}
