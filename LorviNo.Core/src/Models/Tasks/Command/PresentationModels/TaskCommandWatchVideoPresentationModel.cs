/*
 * Video command model holding a URL and whether it points to an external source. Whichever of the
 * two setters ran last with a non-empty value decides that flag.
 */
namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    using LorviNo.Core.Data.Models;
    using LorviNo.Networking.Models.Responses.Tasks.Command;

    [TaskCommandPresentationModel(CommandType.VideoCommand)]
    public class TaskCommandWatchVideoPresentationModel : BaseTaskCommandPresentationModel
    {
        public bool IsExternal { get; private set; }

        public string VideoUrl
        {
            get => _videoUrl;
            set
            {
                // Ignores empty or null values, which leave both the URL and the flag as they
                // were.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                IsExternal = true;
                _videoUrl = value;
            }
        }

        private string _videoUrl;

        public string FirstVideo
        {
            get => _firstVideo;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Also replaces VideoUrl, so setting FirstVideo to "a" and then VideoUrl to "b"
                // leaves "b" and IsExternal true, while the reverse order leaves "a" and false.
                IsExternal = false;
                _firstVideo = value;
                _videoUrl = value;
            }
        }

        private string _firstVideo;
    }
}
