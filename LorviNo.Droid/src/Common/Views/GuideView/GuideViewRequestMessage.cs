using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Droid.Common.Views.GuideView
{
    /// <summary>
    /// Asks the screen to lay a guide over the view with ViewId.
    /// </summary>
    public class GuideViewRequestMessage : MvxMessage
    {
        private GuideViewRequestMessage(object sender, int viewId, GuideView.HighlightShape shape, bool textBelowTarget,
            IReadOnlyList<GuideView.TextAttributes> textAttributes) : base(sender)
        {
            ViewId = viewId;
            Shape = shape;
            TextBelowTarget = textBelowTarget;
            TextAttributes = textAttributes;
        }

        public int ViewId { get; }

        public GuideView.HighlightShape Shape { get; }

        /// <summary>
        /// True puts the texts under the highlighted view, false above it.
        /// </summary>
        public bool TextBelowTarget { get; }

        public IReadOnlyList<GuideView.TextAttributes> TextAttributes { get; }

        public static GuideViewRequestMessage CreateShowGuideViewRequestMessage(object sender, int viewId, GuideView.HighlightShape shape,
            bool textBelowTarget = false, params GuideView.TextAttributes[] textAttributes)
        {
            return new GuideViewRequestMessage(sender, viewId, shape, textBelowTarget, textAttributes ?? new GuideView.TextAttributes[0]);
        }
    }
}
