// Stand-in for Acr.UserDialogs (the shown dialog): no UI is drawn; each dialog the app shows is
// listed in UserDialogs.ShownDialogs until something (a launcher or a test) answers or dismisses
// it, and the app's awaiting call completes with that answer.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum DialogKind
    {
        Alert,
        Confirm,
        Prompt,
        ActionSheet,
        Toast,
        Loading
    }

    public class ShownDialog : IDisposable
    {
        private readonly TaskCompletionSource<DialogAnswer> _answer = new TaskCompletionSource<DialogAnswer>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal ShownDialog(DialogKind kind, string title, string message)
        {
            Kind = kind;
            Title = title;
            Message = message;
        }

        public DialogKind Kind { get; }

        public string Title { get; }

        public string Message { get; }

        public string OkText { get; internal set; }

        public string CancelText { get; internal set; }

        public string DestructiveText { get; internal set; }

        public string Text { get; internal set; }

        public string Placeholder { get; internal set; }

        public InputType InputType { get; internal set; }

        public bool IsCancellable { get; internal set; } = true;

        public IReadOnlyList<string> Buttons { get; internal set; } = Array.Empty<string>();

        public int? AndroidStyleId { get; internal set; }

        internal Task<DialogAnswer> Answer => _answer.Task;

        /// <summary>
        /// Presses OK; a prompt takes the typed text (null keeps its starting text).
        /// </summary>
        public void Ok(string text = null)
        {
            Complete(new DialogAnswer(true, text ?? Text, OkText));
        }

        public void Cancel()
        {
            Complete(new DialogAnswer(false, null, CancelText));
        }

        /// <summary>
        /// Chooses a button of an action sheet by its text: one of Buttons, the destructive or
        /// the cancel text.
        /// </summary>
        public void Choose(string button)
        {
            Complete(new DialogAnswer(button != CancelText, button, button));
        }

        /// <summary>
        /// Closes a toast or a loading indicator, or dismisses any dialog unanswered.
        /// </summary>
        public void Dispose()
        {
            Complete(new DialogAnswer(false, null, null));
        }

        private void Complete(DialogAnswer answer)
        {
            if (_answer.TrySetResult(answer))
            {
                UserDialogs.Remove(this);
            }
        }
    }

    internal class DialogAnswer
    {
        public DialogAnswer(bool ok, string text, string button)
        {
            Ok = ok;
            Text = text;
            Button = button;
        }

        public bool Ok { get; }

        public string Text { get; }

        public string Button { get; }
    }
}
