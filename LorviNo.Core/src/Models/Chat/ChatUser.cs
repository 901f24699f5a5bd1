/*
 * Bindable chat participant. The setters for name, avatar and sender type raise PropertyChanged
 * only when the new value differs from the stored one. Id is a plain property and raises no
 * notification.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Chat
{
    public class ChatUser : BindableObject
    {
        private string _firstName;
        private string _lastName;
        private string _avatarUrl;
        private MessageSenderType _senderType;
        public int Id { get; set; }

        public MessageSenderType SenderType
        {
            get => _senderType;
            set
            {
                if (value == _senderType)
                    return;
                _senderType = value;
                OnPropertyChanged(nameof(SenderType));
            }
        }

        public string FirstName
        {
            get => _firstName;
            set
            {
                // String == compares by value, so assigning an equal string from another instance
                // raises nothing.
                if (value == _firstName)
                    return;
                _firstName = value;
                OnPropertyChanged(nameof(FirstName));
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                if (value == _lastName)
                    return;
                _lastName = value;
                OnPropertyChanged(nameof(LastName));
            }
        }

        public string AvatarUrl
        {
            get => _avatarUrl;
            set
            {
                if (value == _avatarUrl)
                    return;
                _avatarUrl = value;
                OnPropertyChanged(nameof(AvatarUrl));
            }
        }
    }
    
}
