/*
 * Tallies good, neutral and bad reviews and derives a dominant rating from those counts.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Help
{
    public class HelpRateHistory : BindableObject
    {
        public int NumberOfGoodReviews { get; set; }
        public int NumberOfNeutralReviews { get; set; }
        public int NumberOfBadReviews { get; set; }

        public HelpRate CountHelpRate()
        {
            // Bad or Neutral wins only with a strict lead over both other counts, and any tie
            // falls back to Good. For example, 5 bad, 5 good and 1 neutral gives Good, and all
            // zeros give Good.
            if (NumberOfBadReviews > NumberOfGoodReviews && NumberOfBadReviews > NumberOfNeutralReviews)
                return HelpRate.Bad;
            if (NumberOfNeutralReviews > NumberOfBadReviews && NumberOfNeutralReviews > NumberOfGoodReviews)
                return HelpRate.Neutral;
            return HelpRate.Good;
        }

        public int GetNumberOfDominatingRate()
        {
            // Returns the count behind the rating CountHelpRate picks. For 2 bad, 7 neutral and 3
            // good, that is 7.
            HelpRate helpRate = CountHelpRate();
            if (helpRate == HelpRate.Bad)
                return NumberOfBadReviews;
            if (helpRate == HelpRate.Neutral)
                return NumberOfNeutralReviews;
            return NumberOfGoodReviews;
        }
    }
}
