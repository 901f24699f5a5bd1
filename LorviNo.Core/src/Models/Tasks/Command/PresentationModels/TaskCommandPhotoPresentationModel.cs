/*
 * Presentation model for photo commands, holding the minimum and maximum photo count. The bounds
 * come either from a PhotosCount range string or from dictionary entries passed to Parse,
 * whichever runs last.
 */
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Photo)]
    public class TaskCommandPhotoPresentationModel : BaseTaskCommandPresentationModel
    {
        private string photosCount;
        /// <summary>
        /// Setting PhotosCount re-derives MinPhotosCount and MaxPhotosCount straight away.
        /// </summary>
        public string PhotosCount {get =>  photosCount; set  { photosCount = value; SetMinAndMaxValues(value); } }

        public int MinPhotosCount { get; private set; }
        /// <summary>
        /// Defaults to one photo until a bound is parsed.
        /// </summary>
        public int MaxPhotosCount { get; private set; } = 1;

        public float VerticalMargin { get; set; }

        public float HorizontalMargin { get; set; }

        private void SetMinAndMaxValues(string photoCount)
        {
            if (string.IsNullOrEmpty(photoCount))
                return;

            // "2-5" gives min 2 and max 5; a single "3" is both first and last part, giving 3 and
            // 3; non-numeric parts keep the current bound.
            var photosArray = PhotosCount.Split('-');
            ParseMinMax(photosArray.FirstOrDefault(), photosArray.LastOrDefault());
        }

        private void ParseMinMax(string minStr, string maxStr)
        {
            if (int.TryParse(minStr, out int min))
            {
                MinPhotosCount = min;
            }
            if (int.TryParse(maxStr, out int max))
            {
                MaxPhotosCount = max;
            }
        }

        public override void Parse(Dictionary<string, string> dictionary)
        {
            dictionary.TryGetValue("MinPhotosCount", out string minPhotosValue);
            dictionary.TryGetValue("MaxPhotosCount", out string maxPhotosValue);

            ParseMinMax(minPhotosValue, maxPhotosValue);
        }
    }
}
