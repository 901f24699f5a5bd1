/*
 * Dropdown entry for an outpost with a fixed id and a bindable name.
 */
namespace LorviNo.Core.Models.Settings
{
    using LorviNo.Core.Models.Base;

    public class OutpostInfo : BindableObject, IDropdownItem
    {
        public string Id { get; }

        public string Name
        {
            // Keeps the raw text but strips trailing CR and LF on read, so names from lines of
            // files split only at '\n' come out clean.
            get => _name.TrimEnd('\r', '\n');
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public override string ToString() => Name;

        public OutpostInfo(string id, string name)
        {
            Id = id;
            Name = name;
        }

        private string _name;
    }

}
