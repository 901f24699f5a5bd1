/*
 * Messenger messages for the main screen: back stack clearing, bottom panel and bottom sheet
 * state, map and recycler panel changes, task state changes, connection checks, date and
 * geolocation selection, navigation to task details, command reloads, abandon popups, sidebars and
 * training details. Most types only carry a sender and values fixed at construction.
 * ShowSidebarMvxMessage also has a static Publish helper that builds the presentation data, fills
 * a default title and publishes through ServicesLocation.Messenger, so callers need no messenger
 * reference.
 */
using System;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;

namespace LorviNo.Core.Messenging.Messages.Main
{
    public class BackStackClearRequestedMessage : MvxMessage
    {
        public BackStackClearRequestedMessage(object sender) : base(sender)
        {
        }
    }
    
    public class BottomPanelStateChangeRequestMessage : MvxMessage
    {
        public BottomPanelState State { get; }

        /// <summary>
        /// Unlike State, this can be changed after construction, so a publisher can set it in an
        /// object initializer.
        /// </summary>
        public bool WrapContent { get; set; }
        
        
        public BottomPanelStateChangeRequestMessage(object sender, BottomPanelState state) 
            : base(sender)
        {
            State = state;
        }
    }


    public class BottomSheetHiddenMessage : MvxMessage
    {
        public BottomSheetHiddenMessage(object sender) : base(sender)
        {
        }
    }


    public class BottomSheetShownMessage : MvxMessage
    {
        public BottomSheetShownMessage(object sender) : base(sender)
        {
        }
    }
    
    public class ChangeMapStateMessage : MvxMessage
    {
        public ChangeMapStateMessage(object sender) : base(sender)
        {
        }
    }
    
    
    public class ChangeRecyclerPanelStateMessage : MvxMessage
    {
        public bool Visibility { get; }
        
        public ChangeRecyclerPanelStateMessage(object sender, bool visibility) : base(sender)
        {
            Visibility = visibility;
        }
    }


    public class ChangeTaskStateMvxMessage : MvxMessage
    {
        public int Id { get; }

        public TaskState TaskState { get; }

        
        /// <summary>
        /// Id names the task whose state is to change to TaskState.
        /// </summary>
        public ChangeTaskStateMvxMessage(object sender, int id, TaskState taskState) : base(sender)
        {
            Id = id;
            TaskState = taskState;
        }
    }

    public class CheckForConnectionRequestedMessage : MvxMessage
    {
        public CheckForConnectionRequestedMessage(object sender) : base(sender)
        {
        }
    }
    
    public class ClearTasksMvxMessage : MvxMessage
    {
        public ClearTasksMvxMessage(object sender) : base(sender)
        {
        }
    }
    
    
    public class DateSelectedMessage : MvxMessage
    {
        public DateTime SelectedDate { get; }

        /// <summary>
        /// Lets a subscriber check whether a selected date answers its own request when several
        /// pickers share this message type.
        /// </summary>
        public string RequesterId { get; }

        
        public DateSelectedMessage(object sender, DateTime selectedDate, string requesterId) : base(sender)
        {
            SelectedDate = selectedDate;
            RequesterId = requesterId;
        }
    }
    
    public class GeolocationSelectedMessage : MvxMessage
    {
        public Geolocation Geolocation { get; private set; }

        public GeolocationSelectedMessage(object sender, Geolocation geolocation) : base(sender)
        {
            Geolocation = geolocation;
        }
    }
    
    public class HideBlurMvxMessage : MvxMessage
    {
        public HideBlurMvxMessage(object sender) : base(sender)
        {
        }
    }
    
    
    public class HideBottomPanelRequestMessage : MvxMessage
    {
        /// <summary>
        /// Optional callback passed along with the request; null when the publisher gives none, so
        /// subscribers must check before calling it.
        /// </summary>
        public Action Action { get; }
        
        
        public HideBottomPanelRequestMessage(object sender, Action action = null) : base(sender)
        {
            Action = action;
        }
    }
    
    
    public class ShowBottomPanelRequestMessage : MvxMessage
    {
        public Action Action { get; }

        public bool Wrap { get; }


        /// <summary>
        /// Action defaults to null and Wrap to false.
        /// </summary>
        public ShowBottomPanelRequestMessage(object sender, Action action = null, bool wrap = false) : base(sender)
        {
            Action = action;
            Wrap = wrap;
        }
    }
    
    
    public class InputCheckRequestMessage : MvxMessage
    {
        public TaskCommand TaskCommand { get; }
        
        
        /// <summary>
        /// TaskCommand is optional and null when omitted.
        /// </summary>
        public InputCheckRequestMessage(object sender, TaskCommand taskCommand = null) : base(sender)
        {
            TaskCommand = taskCommand;
        }
    }
    
    public class NavigateToTaskDetailsRequestMessage : MvxMessage
    {
        public TaskModelLight TaskModelLight { get; }

        public NavigateToTaskDetailsRequestMessage(object sender, TaskModelLight taskModel) : base(sender)
        {
            TaskModelLight = taskModel;
        }
    }

    public class PushTokenUpdated : MvxMessage
    {
        public PushTokenUpdated(object sender) : base(sender)
        {
        }
    }
    
    
    public class ReloadCommandMvxMessage : MvxMessage
    {
        public int CommandId { get; }
        
        
        public ReloadCommandMvxMessage(object sender, int id) : base(sender)
        {
            CommandId = id;
        }
    }
    
    
    public class ReopenTaskListMessage : MvxMessage
    {
        public ReopenTaskListMessage(object sender) : base(sender)
        {
        }
    }
    
    public class ReScrollRecyclerMessage : MvxMessage
    {
        public TaskModelLight Task { get; }

        /// <summary>
        /// Task is optional; a null Task is a valid message.
        /// </summary>
        public ReScrollRecyclerMessage(object sender, TaskModelLight task = null) : base(sender)
        {
            Task = task;
        }
    }
    
    public class ShowAbandonPopupMvxMessage : MvxMessage
    {
        public int TaskId { get; }

        public int TaskStartedLocationId { get; }
        
        public bool CancelReservation { get; }

        
        /// <summary>
        /// CancelReservation is false unless the publisher asks for it.
        /// </summary>
        public ShowAbandonPopupMvxMessage(object sender, int id, int startedLocationId, bool cancelReservation = false) : base(sender)
        {
            TaskId = id;
            TaskStartedLocationId = startedLocationId;
            CancelReservation = cancelReservation;
        }
    }


    public class ShowSidebarMvxMessage : MvxMessage
    {
        public SidebarPresentationData SidebarPresentationData { get; }


        public ShowSidebarMvxMessage(object sender, SidebarPresentationData data) : base(sender)
        {
            SidebarPresentationData = data;
        }


        /// <summary>
        /// Callers pass only what they need: the default is an Error sidebar with duration 6000 and
        /// no action button. For example, Publish(this, type: SidebarType.Success) publishes a
        /// sidebar titled with UserInterface.Message_Success.
        /// </summary>
        public static void Publish(object sender, string title = null, string message = null, SidebarType type = SidebarType.Error, int duration = 6000, string actionButtonTitle = null, Action action = null, bool wider = false)
        {
            ShowSidebarMvxMessage mvxMessage = new ShowSidebarMvxMessage(sender, new SidebarPresentationData
            {
                Title = title,
                Message = message,
                Duration = duration,
                SidebarType = type,
                ActionButtonTitle = actionButtonTitle,
                ActionToInvoke = action,
                Wider = wider
            });

            // A default title is chosen only when none was given. For a type not listed in the
            // switch, Title stays null.
            if (mvxMessage.SidebarPresentationData.Title == null)
                switch (type)
                {
                    case SidebarType.Success:
                        mvxMessage.SidebarPresentationData.Title = UserInterface.Message_Success;
                        break;
                    case SidebarType.Warning:
                        mvxMessage.SidebarPresentationData.Title = UserInterface.Message_WrongAnswer;
                        break;
                    case SidebarType.Error:
                        mvxMessage.SidebarPresentationData.Title = UserInterface.ErrorOccured;
                        break;
                    case SidebarType.PostError:
                        mvxMessage.SidebarPresentationData.Title = UserInterface.Message_PostError;
                        break;
                }


            // Publishes through the shared messenger from ServicesLocation rather than one passed
            // in, so subscribers anywhere in the app receive it.
            ServicesLocation
                .Messenger
                .Publish(mvxMessage);
        }
    }

    public class SideBarTappedMessage : MvxMessage
    {
        public SideBarTappedMessage(object sender) : base(sender)
        {
        }
    }

    public class TrainingDetailsRequestedMvxMessage : MvxMessage
    {
        public int? TrainingId { get; }

        public TrainingLight TrainingLight { get; }

        /// <summary>
        /// TrainingLight is filled only when the sender itself is a TrainingLight; for any other
        /// sender it stays null and only TrainingId is carried.
        /// </summary>
        public TrainingDetailsRequestedMvxMessage(object sender, int? trainingId) : base(sender)
        {
            TrainingId = trainingId;
            if (sender is TrainingLight light) TrainingLight = light;
        }
    }
}
