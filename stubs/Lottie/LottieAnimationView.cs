// Stand-in for Lottie for Android (Com.Airbnb.Lottie): an animation view that keeps which
// animation it holds (the layout's lottie_fileName, or the name inside the JSON it was given),
// whether it is playing, its progress and its speed. Nothing is played or drawn.
using System.Text.Json;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    public class LottieAnimationView : ImageView
    {
        public LottieAnimationView(Context context)
            : base(context)
        {
        }

        public LottieAnimationView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            AnimationName = attrs?.GetAttributeValue(null, "lottie_fileName");
            IsAnimating = attrs != null && attrs.GetAttributeBooleanValue(null, "lottie_autoPlay", false);
        }

        /// <summary>The animation held: its file name, or the name in its JSON.</summary>
        public string AnimationName { get; private set; }

        public bool IsAnimating { get; private set; }

        public float Progress { get; set; }

        public float Speed { get; set; } = 1f;

        public void SetAnimationFromJson(string jsonString, string cacheKey)
        {
            AnimationName = NameIn(jsonString) ?? cacheKey;
        }

        /// <summary>Plays from the start.</summary>
        public void PlayAnimation()
        {
            Progress = 0f;
            IsAnimating = true;
        }

        /// <summary>Plays on from the current progress.</summary>
        public void ResumeAnimation()
        {
            IsAnimating = true;
        }

        public void PauseAnimation()
        {
            IsAnimating = false;
        }

        private static string NameIn(string json)
        {
            try
            {
                using (var document = JsonDocument.Parse(json ?? string.Empty))
                {
                    var root = document.RootElement;
                    return root.ValueKind == JsonValueKind.Object && root.TryGetProperty("nm", out var name)
                        && name.ValueKind == JsonValueKind.String ? name.GetString() : null;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
