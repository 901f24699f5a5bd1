/*
 * Carries a task list together with flags for vacation, error, quarantine end date, notification
 * options, refresh and missing GPS, all fixed at construction through read-only properties.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Messenging.Messages.Main
{
    public class AgentWorkerTasksChangedMessage : MvxMessage
    {
        public IList<TaskModelLight> Tasks { get; }
        public bool AgentHasVacation { get; }
        public bool IsError { get; }
        public DateTime? EndQuarantineDate { get; }
        public bool NotificationOptionsVisible { get; }
        public bool RefreshRequested { get; }
        public bool NoGps { get; }

        /// <summary>
        /// Only tasks is required; the defaults mean no vacation, no error, no quarantine date, no
        /// refresh request and GPS present, while notification options default to visible. Tasks is
        /// stored as given and may be null.
        /// </summary>
        public AgentWorkerTasksChangedMessage(object sender, IList<TaskModelLight> tasks, bool vacation = false, bool isError = false, DateTime? endQuarantineDate = null, bool notificationOptionsVisible = true, bool refreshRequested = false, bool noGps = false) : base(sender)
        {
            Tasks = tasks;
            AgentHasVacation = vacation;
            IsError = isError;
            EndQuarantineDate = endQuarantineDate;
            NotificationOptionsVisible = notificationOptionsVisible;
            RefreshRequested = refreshRequested;
            NoGps = noGps;
        }
    }
}
