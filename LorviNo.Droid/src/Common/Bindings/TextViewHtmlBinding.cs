/*
 * Shows an HTML string from the view model in a TextView under the binding name HtmlText.
 * SetValueImpl decodes entities, wraps recognised img tags in links to their source, parses the
 * markup with Html.FromHtml and, when the result has links, makes them tappable. One HTMLGetter
 * per binding acts as both image getter and tag handler; it downloads each image and scales it.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Java.Lang;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using LorviNo.Droid.Common.Utilities;

namespace LorviNo.Droid.Common.Bindings
{
    public class TextViewHtmlBinding : MvxAndroidTargetBinding
    {
        public new const string Name = "HtmlText";

        private readonly TextView _view;
        private readonly HTMLGetter _getter;

        public TextViewHtmlBinding(TextView view) : base(view)
        {
            _view = view;
            _getter = new HTMLGetter();
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            if (_view == null)
            {
                return;
            }
            // The value arrives entity-encoded, so &lt;b&gt; becomes <b> here and is then parsed
            // as a tag instead of shown as text.
            var htmlStr = WebUtility.HtmlDecode(value.ToString());

            htmlStr = MakeImagesClickable(htmlStr);

            // The overload that takes FromHtmlOptions exists only from Android N onward; older
            // versions use the overload without flags.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                // we're using this option https://developer.android.com/reference/android/text/Html.html#FROM_HTML_SEPARATOR_LINE_BREAK_DIV
                _view.TextFormatted = Html.FromHtml(htmlStr, Android.Text.FromHtmlOptions.ModeCompact |
                                                             Android.Text.FromHtmlOptions.ModeLegacy |
                                                             Android.Text.FromHtmlOptions.ModeLegacy |
                                                             Android.Text.FromHtmlOptions.SeparatorLineBreakDiv,
                                                    _getter, _getter);
            }
            else
            {
                _view.TextFormatted = Html.FromHtml(htmlStr, _getter, _getter);
            }

            // This check runs after MakeImagesClickable, so text whose only links are wrapped
            // images still gets the movement method.
            if (htmlStr.Contains("a href"))
            {
                _view.MovementMethod = ExceptionGuardedLinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Returns the input as it is when it has no img text. Otherwise each tag that matches the
        /// pattern is wrapped in an anchor to its own src, so &lt;img src="a.png" alt="x"&gt;
        /// becomes &lt;a href="a.png"&gt;&lt;img src="a.png" alt="x"&gt;&lt;/a&gt;. Tags with
        /// another attribute order, extra attributes or src characters outside the class stay
        /// unwrapped.
        /// </summary>
        private string MakeImagesClickable(string input)
        {
            if (!input.Contains("img"))
            {
                return input;
            }

            // if h-ref tag does not already exists..
            // into, h-ref has to surround <img> tag with <a href=""></a>
            // then, setSpanOnImageLoaded will work.
            // so..lets find all pattern of <img src=''> and replace it by appending a href surronding it.

            // it matches <img src="(link)" alt="(text)">
            Regex regex = new Regex("<img src=\"([a-zA-Z0-9:.\\-/=?&]*)\" alt=\"(.*?)\">");

            var matches = regex.Matches(input);

            foreach (Match match in matches)
            {
                var replaced = "<a href=\"" + match.Groups[1].Value + "\">" + match.Groups[0].Value + "</a>";

                input = input.Replace(match.Groups[0].Value, replaced);
            }

            return input;
        }

        public static new void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<TextView>(Name, view => new TextViewHtmlBinding(view)));
        }
    }

    public class HTMLGetter : Java.Lang.Object, Android.Text.Html.IImageGetter, Android.Text.Html.ITagHandler
    {
        /// <summary>
        /// Reads the source through WebClient synchronously and decodes it into a bitmap. Any
        /// exception is reported with Crashes.TrackError and answered with the bundled btnDld_on
        /// drawable, so the text still renders.
        /// </summary>
        public Drawable GetDrawable(string source)
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = client.OpenRead(source))
                {
                    // converting the Stream into an Image
                    var bitmap = BitmapFactory.DecodeStream(stream);
                    var drawable = new BitmapDrawable(bitmap);

                    // Managing the size of the image using drawable.SetBounds
                    var (w, h) = GetThumbnailSize(drawable.IntrinsicWidth, drawable.IntrinsicHeight);
                    // Html sizes each image span from the drawable's bounds, so the bounds are set
                    // before returning.
                    drawable.SetBounds(0, 0, w, h);

                    return drawable;
                }
            }
            catch (System.Exception ex)
            {
                Crashes.TrackError(ex);
                return AndroidX.Core.Content.ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.btnDld_on);
            }
        }

        /// <summary>
        /// Scales the image so its longer side equals max and keeps the aspect ratio; small images
        /// are enlarged too. For 1200x800 the multiplier is 0.5, giving 600x400. For 400x800 the
        /// height is used, 0.75, giving 300x600. Squares take the height branch, and results are
        /// truncated.
        /// </summary>
        private (int width, int height) GetThumbnailSize(int width, int height, float max = 600f)
        {
            float multiplier;
            if (width > height)
            {
                multiplier = max / width;
            }
            else
            {
                multiplier = max / height;
            }
            return ((int)(width * multiplier), (int)(height * multiplier));
        }

        public void HandleTag(bool opening, string tag, IEditable output, Org.Xml.Sax.IXMLReader xmlReader)
        {
        }
    }
}
