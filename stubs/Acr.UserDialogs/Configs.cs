// Stand-in for Acr.UserDialogs (AlertConfig, ConfirmConfig, PromptConfig, PromptResult,
// InputType): the dialog settings the app builds and the prompt's answer.
using System;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default,
        Email,
        Name,
        Number,
        DecimalNumber,
        Password,
        NumericPassword,
        Phone,
        Url
    }

    public class AlertConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; } = "Ok";

        public int? AndroidStyleId { get; set; }

        public Action OnAction { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; } = "Ok";

        public string CancelText { get; set; } = "Cancel";

        public int? AndroidStyleId { get; set; }

        public Action<bool> OnAction { get; set; }
    }

    public class PromptConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// The text the input starts with.
        /// </summary>
        public string Text { get; set; }

        public string Placeholder { get; set; }

        public string OkText { get; set; } = "Ok";

        public string CancelText { get; set; } = "Cancel";

        public bool IsCancellable { get; set; } = true;

        public InputType InputType { get; set; } = InputType.Default;

        public int? AndroidStyleId { get; set; }

        public Action<PromptResult> OnAction { get; set; }

        public PromptConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public PromptConfig SetText(string text)
        {
            Text = text;
            return this;
        }

        public PromptConfig SetCancellable(bool cancellable)
        {
            IsCancellable = cancellable;
            return this;
        }

        public PromptConfig SetAction(Action<PromptResult> action)
        {
            OnAction = action;
            return this;
        }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }

        public string Text { get; }

        public string Value => Text;
    }
}
