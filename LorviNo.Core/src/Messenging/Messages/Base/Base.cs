/*
 * MvvmCross messenger messages for app-wide UI signals: keyboard visibility, fullscreen video
 * closing, long-running operation start and finish, dialogs, orientation requests, refresh
 * completion and toasts. Each type carries its sender through the MvxMessage base plus any payload
 * fixed at construction; publishers build an instance and subscribers read its properties. Toast
 * messages define value equality over their display fields.
 */
using System;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Messenging.Messages.Base
{
    public class ChangeSoftInputStateMessage : MvxMessage
    {
        public bool IsVisible { get; }

        public ChangeSoftInputStateMessage(object sender, bool isVisible) : base(sender)
        {
            IsVisible = isVisible;
        }
    }

    
    /// <summary>
    /// Message of this type is
    /// sent when fullscreen video
    /// disappears
    /// </summary>
    public class FullScreenVideoDisappearedMessage : MvxMessage
    {
        public FullScreenVideoDisappearedMessage(object sender) : base(sender)
        {
        }
    }
    
    
    /// <summary>
    /// Instances built by the two factories below have exactly one of HasStarted or HasFinished set
    /// to true; the public constructor leaves both false.
    /// </summary>
    public class LongRunningAsyncOperationMvxMessage : MvxMessage
    {
        public bool HasStarted { get; private set; }
        
        public bool HasFinished { get; private set; }
        
        
        public LongRunningAsyncOperationMvxMessage(object sender) : base(sender)
        {
        }

        public static LongRunningAsyncOperationMvxMessage BuildOperationStartedMessage(object sender)
        {
            return new LongRunningAsyncOperationMvxMessage(sender)
            {
                HasStarted = true
            };
        }

        public static LongRunningAsyncOperationMvxMessage BuildOperationFinishedMessage(object sender)
        {
            return new LongRunningAsyncOperationMvxMessage(sender)
            {
                HasFinished = true
            };
        }
    }
    
    
    /// <summary>
    /// ButtonOkCaption defaults to "OK" and ActionOnDismiss to an empty delegate, so a subscriber
    /// can call the action without a null check unless a publisher assigns null.
    /// </summary>
    public class MessageMvxDialog : MvxMessage
    {
        public string ButtonOkCaption { get; set; } = "OK";
        
        public Action ActionOnDismiss { get; set; } = () => { };
        
        public string Title { get; set; }
       
        public string Message { get; set; }
        
        
        public MessageMvxDialog(object sender) : base(sender)
        {
        }
    }
    
    
    /// <summary>
    /// Adds no data to the base orientation request; it exists as a distinct type that subscribers
    /// can tell apart from OrientationChangeRequestMessage.
    /// </summary>
    public class DeviceOrientationChangeRequestMessage : OrientationChangeRequestMessage
    {
        public DeviceOrientationChangeRequestMessage(object sender, Orientation orientation) : base(sender, orientation)
        {
        }
    }
    
    
    public class OrientationChangeRequestMessage : MvxMessage
    {
        public Orientation Orientation { get; }
        
        public OrientationChangeRequestMessage(object sender, Orientation orientation) : base(sender)
        {
            Orientation = orientation;
        }
    }
    
    
    public class RefreshFinishedMvxMessage : MvxMessage
    {
        public RefreshFinishedMvxMessage(object sender) : base(sender)
        {
        }
    } 
    

    public class ToastMvxMessage : MvxMessage
    {
        public enum ToastStyle
        {
            Error,
            Information
        }

        public string Content { get; set; }

        /// <summary>
        /// With only sender and content, a toast gets Information style, Long duration, no loader
        /// and Duplicated false.
        /// </summary>
        public ToastMvxMessage(object sender, string content, ToastStyle style = ToastStyle.Information, ToastDuration duration = ToastDuration.Long, bool shouldDisplayLoader = false, bool duplicated = false) 
            : base(sender)
        {
            Content = content;
            Style = style;
            Duration = duration;
            ShouldDisplayLoader = shouldDisplayLoader;
            Duplicated = duplicated;
        }
        
        
        private ToastMvxMessage(object sender) : base(sender)
        {
        }


        /// <summary>
        /// Builds a message with ShouldDismissPrevious set, copying Content and Duration from the
        /// given toast. If message is null, Content is null and Duration falls back to Short. Style
        /// is always Information, and loader and Duplicated are false.
        /// </summary>
        public static ToastMvxMessage ToastDismissalMessage(object sender, ToastMvxMessage message)
        {
            return new ToastMvxMessage(sender, message?.Content, ToastStyle.Information, message?.Duration ?? ToastDuration.Short, false, false)
            {
                ShouldDismissPrevious = true
            };
        }

        public bool ShouldDismissPrevious { get; private set; }

        public ToastStyle Style { get; set; }

        public ToastDuration Duration { get; }

        public bool ShouldDisplayLoader { get; }
        
        public bool Duplicated { get; }


        /// <summary>
        /// Compares Content ordinally, Style, Duration and ShouldDisplayLoader; sender, Duplicated
        /// and ShouldDismissPrevious are ignored. A dismissal built from an Information toast
        /// without a loader therefore equals that toast.
        /// </summary>
        protected bool Equals(ToastMvxMessage other)
        {
            return string.Equals(Content, other.Content) && Style == other.Style && Duration == other.Duration && ShouldDisplayLoader == other.ShouldDisplayLoader;
        }


        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact runtime type check, so an instance of a derived type never equals a plain
            // ToastMvxMessage.
            if (obj.GetType() != GetType()) return false;
            return Equals((ToastMvxMessage) obj);
        }

        public override int GetHashCode()
        {
            // Combines the same four fields as Equals with the 397 multiplier, so equal messages
            // hash alike; null Content contributes 0.
            return (((Content != null ? Content.GetHashCode() : 0) * 397 ^ (int) Style) * 397 ^ (int) Duration) * 397 ^ ShouldDisplayLoader.GetHashCode();
        }
    }
}
