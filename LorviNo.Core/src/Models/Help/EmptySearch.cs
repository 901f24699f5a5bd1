using LorviNo.Core.Models.Base;
using UserInterface = LorviNo.Core.Resources.UserInterface;

namespace LorviNo.Core.Models.Help
{
    public class EmptySearch : AbstractHelpItem
    {
        private string _emptySearchTitle;

        /// <summary>
        /// The title is read from resources once, at construction.
        /// </summary>
        public EmptySearch()
        {
            _emptySearchTitle = UserInterface.No_Search_Result;
        }

        //Empty search result is meant to feedback the user that search action was successful but there is no results matching the provided keywords
        public string EmptySearchTitle
        {
            get { return _emptySearchTitle; }
            set
            {
                _emptySearchTitle = value;
                OnPropertyChanged(nameof(EmptySearchTitle));
            }
        }

        public override int ReturnId()
        {
            return 0;
        }
    }
}
