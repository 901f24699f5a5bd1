// Stand-in for Acr.UserDialogs (AlertConfig, ConfirmConfig, PromptConfig, PromptResult,
// InputType, and the default dialog style of ActionSheetConfig, DatePromptConfig,
// TimePromptConfig and LoginConfig): the dialog settings the app builds and the prompt's answer.
// A config's AndroidStyleId starts as its type's DefaultAndroidStyleId.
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
        public static int? DefaultAndroidStyleId { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; } = "Ok";

        public int? AndroidStyleId { get; set; } = DefaultAndroidStyleId;

        public Action OnAction { get; set; }
    }

    public class ConfirmConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; } = "Ok";

        public string CancelText { get; set; } = "Cancel";

        public int? AndroidStyleId { get; set; } = DefaultAndroidStyleId;

        public Action<bool> OnAction { get; set; }
    }

    public class PromptConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }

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

        public int? AndroidStyleId { get; set; } = DefaultAndroidStyleId;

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

    /// <summary>
    /// These four configs keep only the static default style id here, which ActionSheetAsync reads.
    /// In the library, ActionSheetConfig also carries the title, options and buttons of the sheet,
    /// but this stub takes those as ActionSheetAsync arguments instead.
    /// </summary>
    public class ActionSheetConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }
    }

    public class DatePromptConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }
    }

    public class TimePromptConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }
    }

    public class LoginConfig
    {
        public static int? DefaultAndroidStyleId { get; set; }
    }
}
