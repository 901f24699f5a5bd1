// Stand-in for Acr.UserDialogs (IUserDialogs, UserDialogs): the dialogs the app shows, each
// waiting for its answer through ShownDialog; UserDialogs.ShownDialogs and its events let a host
// see and answer them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);

        IDisposable Alert(AlertConfig config);

        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);

        Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null);

        IDisposable Confirm(ConfirmConfig config);

        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);

        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);

        Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);

        IDisposable Toast(string title, TimeSpan? dismissTimer = null);

        void ShowLoading(string title = null);

        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        private static readonly List<ShownDialog> Shown = new List<ShownDialog>();
        private static readonly TimeSpan DefaultToastTime = TimeSpan.FromSeconds(3);

        /// <summary>
        /// Instance works at once here, and Init only stores the factory. In the library on
        /// Android, reading Instance throws until Init has been called with the top activity.
        /// </summary>
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>
        /// Called with a dialog as it is shown.
        /// </summary>
        public static event Action<ShownDialog> DialogShown;

        /// <summary>
        /// Called with a dialog once it is answered or dismissed.
        /// </summary>
        public static event Action<ShownDialog> DialogClosed;

        /// <summary>
        /// The dialogs on screen, oldest first.
        /// </summary>
        public static IReadOnlyList<ShownDialog> ShownDialogs
        {
            get
            {
                lock (Shown)
                {
                    return Shown.ToList();
                }
            }
        }

        /// <summary>
        /// The function that gives the activity dialogs attach to; kept for the host to read.
        /// </summary>
        public static Func<object> TopActivityFactory { get; private set; }

        public static void Init(Func<object> topActivityFactory)
        {
            TopActivityFactory = topActivityFactory;
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            return Alert(new AlertConfig { Message = message, Title = title, OkText = okText ?? "Ok" });
        }

        public IDisposable Alert(AlertConfig config)
        {
            var dialog = ShowAlert(config);
            dialog.Answer.ContinueWith(answer => config.OnAction?.Invoke(), TaskContinuationOptions.ExecuteSynchronously);
            return dialog;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return AlertAsync(new AlertConfig { Message = message, Title = title, OkText = okText ?? "Ok" }, cancelToken);
        }

        public async Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
        {
            var dialog = ShowAlert(config);
            await Wait(dialog, cancelToken);
            config.OnAction?.Invoke();
        }

        public IDisposable Confirm(ConfirmConfig config)
        {
            var dialog = ShowConfirm(config);
            dialog.Answer.ContinueWith(answer => config.OnAction?.Invoke(answer.Result.Ok), TaskContinuationOptions.ExecuteSynchronously);
            return dialog;
        }

        public async Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
        {
            var dialog = ShowConfirm(config);
            var answer = await Wait(dialog, cancelToken);
            config.OnAction?.Invoke(answer.Ok);
            return answer.Ok;
        }

        public async Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var dialog = new ShownDialog(DialogKind.ActionSheet, title, null)
            {
                CancelText = cancel,
                DestructiveText = destructive,
                Buttons = buttons ?? Array.Empty<string>(),
                AndroidStyleId = ActionSheetConfig.DefaultAndroidStyleId
            };
            Add(dialog);
            var answer = await Wait(dialog, cancelToken);
            return answer.Button;
        }

        public async Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            var dialog = new ShownDialog(DialogKind.Prompt, config.Title, config.Message)
            {
                OkText = config.OkText,
                CancelText = config.IsCancellable ? config.CancelText : null,
                Text = config.Text,
                Placeholder = config.Placeholder,
                InputType = config.InputType,
                IsCancellable = config.IsCancellable,
                AndroidStyleId = config.AndroidStyleId
            };
            Add(dialog);
            var answer = await Wait(dialog, cancelToken);
            var result = new PromptResult(answer.Ok, answer.Ok ? answer.Text ?? string.Empty : answer.Text);
            config.OnAction?.Invoke(result);
            return result;
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            var dialog = new ShownDialog(DialogKind.Toast, title, null);
            Add(dialog);
            Task.Delay(dismissTimer ?? DefaultToastTime).ContinueWith(_ => dialog.Dispose());
            return dialog;
        }

        public void ShowLoading(string title = null)
        {
            Add(new ShownDialog(DialogKind.Loading, title, null));
        }

        public void HideLoading()
        {
            foreach (var loading in ShownDialogs.Where(dialog => dialog.Kind == DialogKind.Loading))
            {
                loading.Dispose();
            }
        }

        internal static void Remove(ShownDialog dialog)
        {
            lock (Shown)
            {
                Shown.Remove(dialog);
            }

            DialogClosed?.Invoke(dialog);
        }

        private static ShownDialog ShowAlert(AlertConfig config)
        {
            var dialog = new ShownDialog(DialogKind.Alert, config.Title, config.Message)
            {
                OkText = config.OkText,
                AndroidStyleId = config.AndroidStyleId
            };
            Add(dialog);
            return dialog;
        }

        private static ShownDialog ShowConfirm(ConfirmConfig config)
        {
            var dialog = new ShownDialog(DialogKind.Confirm, config.Title, config.Message)
            {
                OkText = config.OkText,
                CancelText = config.CancelText,
                AndroidStyleId = config.AndroidStyleId
            };
            Add(dialog);
            return dialog;
        }

        private static void Add(ShownDialog dialog)
        {
            lock (Shown)
            {
                Shown.Add(dialog);
            }

            DialogShown?.Invoke(dialog);
        }

        /// <summary>
        /// A cancelled token dismisses the dialog unanswered.
        /// </summary>
        private static async Task<DialogAnswer> Wait(ShownDialog dialog, CancellationToken? cancelToken)
        {
            // A cancelled token here disposes the dialog and completes the wait with an unanswered
            // result. So AlertAsync returns normally, ConfirmAsync gives false, ActionSheetAsync
            // gives null and PromptAsync gives a result with Ok false. In the library, the async
            // calls instead end cancelled, and awaiting them throws a TaskCanceledException.
            using (cancelToken?.Register(dialog.Dispose))
            {
                return await dialog.Answer;
            }
        }
    }
}
