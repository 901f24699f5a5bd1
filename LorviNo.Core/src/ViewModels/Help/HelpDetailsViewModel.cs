/*
 * Prepare takes a HelpId, stores its Id and fills the item, title and body properties from the
 * mock help list, and each setter raises a change notification so bound views refresh. The three
 * review-animation commands come from builders that are given this view model.
 */
using System.Linq;
using System.Windows.Input;
using LorviNo.Core.Commands.Help;
using LorviNo.Core.Models.Help;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Help
{
    /// <summary>
    /// Shows one help article, chosen by id, with commands for the review animations.
    /// </summary>
    public class HelpDetailsViewModel : BaseApplicationMvxViewModel<HelpId>
    {
        private HelpItem _helpDetailsItem;
        private string _helpDetailsTitle;
        private string _helpDetailsBody;
        private int _helpId;

        /// <summary>
        /// The setters below do not compare the old and new values, so assigning the same value
        /// again still raises a change notification.
        /// </summary>
        public HelpItem HelpDetailsItem
        {
            get => _helpDetailsItem;
            set
            {
                _helpDetailsItem = value;
                RaisePropertyChanged(()=> HelpDetailsItem);
            }
        }

        public string HelpDetailsTitle
        {
            get => _helpDetailsTitle;
            set
            {
                _helpDetailsTitle = value;
                RaisePropertyChanged(()=> HelpDetailsTitle);
            }
        }

        public string HelpDetailsBody
        {
            get => _helpDetailsBody;
            set
            {
                _helpDetailsBody = value;
                RaisePropertyChanged(()=> HelpDetailsBody);
            }
        }

        /// <summary>
        /// Each read of these properties creates a new builder and a new command, and passes this
        /// view model to the builder.
        /// </summary>
        public ICommand OpenBadReviewAnimationCommand => new OpenBadReviewAnimationCommandBuilder(this).BuildCommand();
        public ICommand OpenNeutralReviewAnimationCommand => new OpenNeutralReviewAnimationCommandBuilder(this).BuildCommand();
        public ICommand OpenGoodReviewAnimationCommand => new OpenGoodReviewAnimationCommandBuilder(this).BuildCommand();

        public override async void Prepare(HelpId parameter)
        {
            // The id is stored before the lookup, so it is kept even when no article matches.
            _helpId = parameter.Id;
            // Looks the article up in mock data; an unknown id leaves the title, body and item
            // unset.
            var helpItem = HelpItemsMock.GetHelpItemsListMock().Where(i => i.Id == _helpId).FirstOrDefault();
            if(helpItem != null)
            {
                // The item is assigned first, then the title and body are copied from it, so all
                // three describe the same article.
                HelpDetailsItem = helpItem;
                HelpDetailsTitle = helpItem.HelpTitle;
                HelpDetailsBody = helpItem.HelpBody;
            }
        }
    }
}
