/*
 * Bindable chat message model. Most setters raise PropertyChanged, and the derived flags
 * IsMessageVisible and IsImageVisible are announced again by the setters they read from. Sender,
 * Receiver, SenderName and SendTime are plain properties that raise nothing when set.
 */
using System;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Chat
{
    public class ChatMessage : BindableObject
    {
        private ChatMessageType _type;
        private string _message;
        private ChatUser _sender;
        private ChatUser _receiver;
        private DateTimeOffset _date;
        private ChatMessageState _state;
        private bool _isVisible;
        public string _imagePath;

        public ChatMessageType Type
        {
            get => _type;
            set
            {
                if (value == _type)
                    return;
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged(nameof(Message));
                // IsMessageVisible is computed from Message, so it is announced here as well. For
                // example, setting Message to "" flips it to false.
                OnPropertyChanged(nameof(IsMessageVisible));
            }
        }
        
        public bool IsMessageVisible => !string.IsNullOrEmpty(Message);

        public ChatUser Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        public ChatUser Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }

        public DateTimeOffset Date
        {
            get => _date;
            set
            {
                // DateTimeOffset.Equals compares the instant in time, so the same moment with a
                // different offset counts as unchanged and raises nothing.
                if (value.Equals(_date))
                    return;
                _date = value;
                OnPropertyChanged(nameof(Date));
            }
        }

        public object SenderName { get; set; }

        public DateTimeOffset SendTime { get; set; }

        public ChatMessageState State
        {
            get => _state;
            set
            {
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        public bool IsVisible
        {
            // Only a System-typed message consults the stored flag. Any other type always reads
            // true, even after IsVisible was set to false.
            get => Type != ChatMessageType.System || _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                _imagePath = value;
                OnPropertyChanged(nameof(ImagePath));
                // IsImageVisible derives from the path, so it is re-announced along with it.
                OnPropertyChanged(nameof(IsImageVisible));
            }
        }

        /// <summary>
        /// Only null hides the image, so an empty path string still counts as visible.
        /// </summary>
        public bool IsImageVisible => _imagePath != null;
    }
}
