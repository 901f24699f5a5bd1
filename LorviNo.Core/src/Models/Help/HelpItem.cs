/*
 * Bindable help article with a title, body, rating, rating history and good-rating count. Every
 * setter except Id raises PropertyChanged. The copy constructor copies the id, title, body, rate
 * and good-rating count but not RateHistory, so a copy starts with a null history.
 */
namespace LorviNo.Core.Models.Help
{
    public class HelpItem : AbstractHelpItem
    {
        private string _helpTitle;
        private string _helpBody;
        private HelpRate _helpRate;
        private HelpRateHistory _rateHistory;
        private int _id;
        private int _numberOfGoodReviews;

        public HelpItem()
        {
        }

        public HelpItem(HelpItem item)
        {
            // Values are assigned through the properties, so the new instance raises
            // PropertyChanged for each one, using the base class's UI-thread dispatch.
            Id = item.Id;
            HelpTitle = item.HelpTitle;
            HelpBody = item.HelpBody;
            Rate = item.Rate;
            NumberOfGoodRates = item.NumberOfGoodRates;
        }

        public string HelpTitle
        {
            get { return _helpTitle; }
            set
            {
                _helpTitle = value;
                OnPropertyChanged(nameof(HelpTitle));
            }
        }

        public string HelpBody
        {
            get { return _helpBody; }
            set
            {
                _helpBody = value;
                OnPropertyChanged(nameof(HelpBody));
            }
        }

        public HelpRate Rate
        {
            get => _helpRate;
            set
            {
                _helpRate = value;
                OnPropertyChanged(nameof(Rate));
            }
        }

        public HelpRateHistory RateHistory
        {
            get => _rateHistory;
            set
            {
                _rateHistory = value;
                OnPropertyChanged(nameof(RateHistory));
            }
        }

        public int Id
        {
            get => _id;
            set { _id = value; }
        }

        public override int ReturnId()
        {
            return Id;
        }

        /// <summary>
        /// Stored separately from RateHistory's review counts; nothing here keeps the two in step.
        /// </summary>
        public int NumberOfGoodRates
        {
            get => _numberOfGoodReviews;
            set
            {
                _numberOfGoodReviews = value;
                OnPropertyChanged(nameof(NumberOfGoodRates));
            }
        }
    }
}
