/*
 * View model for a transient sidebar banner built from SidebarPresentationData. Prepare copies the
 * presentation fields, records the instance in the static _current and starts a background timer
 * that closes it. CloseIfShown lets other code dismiss the current banner early. Tapping publishes
 * SideBarTappedMessage, and the action button does the same and then runs ActionToInvoke.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Sidebar
{
    public class SidebarViewModel : BaseApplicationMvxViewModel<SidebarPresentationData>
    {
        #region BindingProperties

        /// <summary>
        /// Static, so the one-second check in Prepare spans all banner instances.
        /// </summary>
        private static DateTime _lastMessageTime;
        private static SidebarViewModel _current;

        public string Title { get; set; }
        public string Message { get; set; }
        public int Duration { get; set; }
        public int Points { get; set; }
        public bool Wider { get; set; }
        public string ActionTitle { get; set; }
        public Action ActionToInvoke { get; set; }
        public SidebarType SidebarType { get; set; }

        public IMvxCommand ClickCommand => new MvxExceptionGuardedCommand(() =>
        {
            ServicesLocation.Messenger.Publish(new SideBarTappedMessage(this));
        });

        public IMvxCommand ActionCommand => new MvxExceptionGuardedCommand(() =>
        {
            ClickCommand?.Execute();

            ActionToInvoke?.Invoke();
        });

        /// <summary>
        /// The action button needs both a title and a callback.
        /// </summary>
        public bool HasAction => !string.IsNullOrEmpty(ActionTitle) && ActionToInvoke != null;

        #endregion

        public static void CloseIfShown()
        {
            if (_current == null)
                return;

            // Early dismissal reuses the tap path and publishes SideBarTappedMessage for the
            // current banner.
            _current?.ClickCommand?.Execute();

            _current = null;
        }

        public override void Resumed()
        {
            base.Resumed();
        }

        public override void Prepare(SidebarPresentationData parameter)
        {
            // A banner prepared within a second of the previous one closes itself.
            if ((DateTime.Now - _lastMessageTime).TotalSeconds < 1)
                Close();

            _lastMessageTime = DateTime.Now;

            Title = parameter.Title;
            Points = parameter.Points;
            Message = parameter.Message;
            Duration = parameter.Duration;

            SidebarType = parameter.SidebarType;
            ActionTitle = parameter.ActionButtonTitle;
            ActionToInvoke = parameter.ActionToInvoke;
            Wider = parameter.Wider;

            Initialize();
            _current = this;

            // Auto-closes after Duration plus one second. For example, a Duration of 3000 closes
            // after about 4000 ms. _current is cleared then, unless a newer banner took its place.
            Task.Run(async () =>
            {
                // Skips the timer when CloseIfShown has already cleared _current by the time this
                // task runs.
                if (_current == null)
                    return;

                await Task.Delay(Duration + 1000);
                if (_current == this)
                    _current = null;
                // CloseCommand runs even when a newer banner has replaced _current; only the
                // static reference is left alone.
                CloseCommand.Execute();
            });
        }
    }
}
