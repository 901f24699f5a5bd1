/*
 * Navigation parameter for the custom camera: the task that receives the photo stream and the
 * margins the screen uses.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.ViewModels.Camera {
    public class CustomCameraNavigationData {
        public TaskCompletionSource<Stream> CompletionSource { get; set; }

        public float HorizontalMargin { get; set; }

        public float VerticalMargin { get; set; }
    }
}
