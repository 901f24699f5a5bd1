/*
 * Base for expandable command center entries: a title plus an IsExpanded flag that raises a change
 * notification on every set, even when the value is unchanged.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.CommandCenter
{
    public class CommandCenterItem : BindableObject
    {
        bool _isExpanded;
        public string Title { get; set; }
        public virtual bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }
    }
}
