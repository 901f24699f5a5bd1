/*
 * Tappable setting row that exposes its click action as a command wrapped in
 * MvxExceptionGuardedCommand.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using MvvmCross.Commands;
    using LorviNo.Core.Commands.Base;

    public class LinkSettingInfo : SettingInfo<bool>
    {
        private readonly Action _clickAction;

        public LinkSettingInfo(Action clickAction, string title)
        {
            _clickAction = clickAction;
            Title = title;
        }

        /// <summary>
        /// Builds a new command object on every read of the property.
        /// </summary>
        public IMvxCommand ClickCommand => new MvxExceptionGuardedCommand(_clickAction);
    }
}
