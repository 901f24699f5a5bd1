/*
 * Builds styled, partly clickable text for up to three instruction views after the base class
 * inflates the layout. The rules view and the first step each get an underlined rules range and
 * privacy range in the primary color; tapping them executes RulesClickedCommand and
 * PrivacyClickedCommand on the view model. The first step also colors one extra highlight phrase.
 * The fourth step only gets a bold, colored attention phrase and stays non-clickable. Every range
 * is found by searching the full localized string for a localized phrase.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Widget.Inline;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using System;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Extensions.Views;

namespace LorviNo.Droid.Activities.Corona
{
    [Activity(Label = "Ustaw email",
        Theme = "@style/StartScreenTheme",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CoronaInstructionsActivity : BaseApplicationMvxActivity<CoronaInstructionViewModel, string>
    {
        [InjectView(Resource.Id.rules)]
        TextView _rulesView;

        [InjectView(Resource.Id.step_4)]
        TextView _fourthStep;

        [InjectView(Resource.Id.step_1)]
        TextView _firstStep;
       
        public override int LayoutId => Resource.Layout.activity_corona_instructions;
       
        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // Created once and attached to both the rules view and the first step, so the links in
            // either view run the same two commands.
            var rulesClickableSpan = new ActionClickableSpan(() => ViewModel.RulesClickedCommand.Execute());
            var privacyClickableSpan = new ActionClickableSpan(() => ViewModel.PrivacyClickedCommand.Execute());

            // Each block runs only when its view was injected, so a layout without one of these
            // ids skips that styling.
            if (_rulesView != null)
            {
                var rulesText = Core.Resources.UserInterface.Corona_RulesText;
                var rulesHighlightText = Core.Resources.UserInterface.Corona_Rules;
                var privacyHighlightText = Core.Resources.UserInterface.Corona_Privacy;
                var rulesSpan = new SpannableString(rulesText);
                var underlineSpan = new UnderlineSpan();
                var colorSpanRules = new ForegroundColorSpan(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.primaryColor)));
                var colorSpanPrivacy = new ForegroundColorSpan(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.primaryColor)));

                // IndexOf gives -1 when the phrase is absent, and clamping turns that into 0, so
                // the span then covers the first phrase-length characters instead of starting at a
                // negative index. Example: a phrase of length 8 found at index 10 gives the range
                // 10 to 18.
                var rulesStart = System.Math.Clamp(rulesText.IndexOf(rulesHighlightText), 0, int.MaxValue);
                var rulesEnd = rulesStart + rulesHighlightText.Length;

                var privacyStart = System.Math.Clamp(rulesText.IndexOf(privacyHighlightText), 0, int.MaxValue);
                var privacyEnd = privacyStart + privacyHighlightText.Length;
                
                // ExclusiveExclusive keeps text inserted at either edge of a range outside the
                // span.
                rulesSpan.SetSpan(underlineSpan, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(rulesClickableSpan, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(colorSpanRules, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);

                rulesSpan.SetSpan(underlineSpan, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(privacyClickableSpan, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(colorSpanPrivacy, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);

                _rulesView.TextFormatted = rulesSpan;
                // LinkMovementMethod routes touches on the text to the ClickableSpan ranges;
                // without it OnClick is never called.
                _rulesView.MovementMethod = new LinkMovementMethod();
            }

            if (_firstStep != null)
            {
                var rulesText = Core.Resources.UserInterface.Corona_Step1;
                var highlightText = Core.Resources.UserInterface.Corona_Step1_Highlight;
                var rulesHighlightText = Core.Resources.UserInterface.Corona_Step1_Highlight_Rules;
                var privacyHighlightText = Core.Resources.UserInterface.Corona_Step1_Highlight_Privacy;
                var rulesSpan = new SpannableString(rulesText);
                var underlineSpan = new UnderlineSpan();
                var colorSpanRules = new ForegroundColorSpan(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.primaryColor)));
                var colorSpanPrivacy = new ForegroundColorSpan(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.primaryColor)));
                // Fixed color for the extra highlight, independent of the theme's primary color.
                var colorSpanHighlight = new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#f24b55"));


                var highlightStart = System.Math.Clamp(rulesText.IndexOf(highlightText), 0, int.MaxValue);
                var highlightEnd = highlightStart + highlightText.Length;

                var rulesStart = System.Math.Clamp(rulesText.IndexOf(rulesHighlightText), 0, int.MaxValue);
                var rulesEnd = rulesStart + rulesHighlightText.Length;

                var privacyStart = System.Math.Clamp(rulesText.IndexOf(privacyHighlightText), 0, int.MaxValue);
                var privacyEnd = privacyStart + privacyHighlightText.Length;

                // Colors only the highlight phrase; that range gets no underline or click
                // handling.
                rulesSpan.SetSpan(colorSpanHighlight, highlightStart, highlightEnd, SpanTypes.ExclusiveExclusive);

                rulesSpan.SetSpan(underlineSpan, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(rulesClickableSpan, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(colorSpanRules, rulesStart, rulesEnd, SpanTypes.ExclusiveExclusive);

                rulesSpan.SetSpan(underlineSpan, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(privacyClickableSpan, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(colorSpanPrivacy, privacyStart, privacyEnd, SpanTypes.ExclusiveExclusive);

                _firstStep.TextFormatted = rulesSpan;
                _firstStep.MovementMethod = new LinkMovementMethod();
            }

            if (_fourthStep != null)
            {
                var stepText = Core.Resources.UserInterface.Corona_Step4;
                var attentionValue = Core.Resources.UserInterface.Corona_Attention;
             
                var rulesSpan = new SpannableString(stepText);
                var boldSpan = new StyleSpan(Android.Graphics.TypefaceStyle.Bold);
                var highlightColorSpan = new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#f24b55"));

                // Same clamping as above: if the attention phrase is missing, the start of the
                // step text is styled instead.
                var stepStart = System.Math.Clamp(stepText.IndexOf(attentionValue), 0, int.MaxValue);
                var stepEnd = stepStart + attentionValue.Length;

                rulesSpan.SetSpan(highlightColorSpan, stepStart, stepEnd, SpanTypes.ExclusiveExclusive);
                rulesSpan.SetSpan(boldSpan, stepStart, stepEnd, SpanTypes.ExclusiveExclusive);

                // No movement method is set because this text has no clickable range.
                _fourthStep.TextFormatted = rulesSpan;
            }

        }

        /// <summary>
        /// ClickableSpan that forwards a tap to any given action, used here to run view model
        /// commands.
        /// </summary>
        public class ActionClickableSpan : ClickableSpan
        {
            private readonly Action _onClick;

            public ActionClickableSpan(Action action)
            {
                _onClick = action;
            }

            public override void OnClick(Android.Views.View widget)
            {
                // A null action is ignored rather than throwing.
                _onClick?.Invoke();
            }
        }
    }
}
