/*
 * Bindable notification toggle that remembers its starting state and flags whether the current
 * state differs from it. A group subclass pushes its own toggle state down to every child.
 */
namespace LorviNo.Core.Models.Settings
{
    using MvvmCross.ViewModels;
    using LorviNo.Core.Models.Base;

    public class Notification : LorviNo.Core.Models.Base.BindableObject
    {
        private string _title;
        private bool _isEnabled;

        /// <summary>
        /// Fixed at construction. The protected constructor leaves it false, so for groups
        /// ValueChanged simply mirrors IsEnabled.
        /// </summary>
        private readonly bool _originalValue;

        public Notification(int id, NotificationType type, string title, bool isEnabled)
        {
            // Set before IsEnabled so the first assignment compares against the right baseline and
            // leaves ValueChanged false.
            _originalValue = isEnabled;
            Id = id;
            Type = type;
            Title = title;
            IsEnabled = isEnabled;
        }

        protected Notification()
        {
        }

        public int Id { get; }
        public NotificationType Type { get; set; }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged();
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Repeated equal assignments raise no events and skip the cascade, so a group
                // doesn't re-set children that already match.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;

                // For example, a notification built as true and then set to false gives true here;
                // setting it back to true gives false again.
                ValueChanged = value != _originalValue;

                OnIsEnabledChanged();

                OnPropertyChanged();
            }
        }

        public bool ValueChanged { get; set; }

        protected virtual void OnIsEnabledChanged()
        {
        }
    }

    public class NotificationGroup : Notification
    {
        public NotificationGroup(string name)
        {
            Type = NotificationType.Group;
            Title = name;
            NotificationsCollection = new MvxObservableCollection<Notification>();
        }

        public MvxObservableCollection<Notification> NotificationsCollection { get; }

        /// <summary>
        /// Runs on every real change and sets each child's IsEnabled. Children added later aren't
        /// updated until the next change.
        /// </summary>
        protected override void OnIsEnabledChanged()
        {
            foreach (var notification in NotificationsCollection)
            {
                notification.IsEnabled = IsEnabled;
            }
        }
    }
}
