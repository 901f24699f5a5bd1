// Stand-in for Mono.Android's Android.Text namespace and its Method and Style parts: editable
// and spannable text that keep their characters and spans, text watchers and their event
// arguments, HTML (kept as text without tags, its links as URL spans), input types, movement
// (a link movement method clicks the touched link) and transformation methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        TextVariationPersonName = 96,
        TextVariationUri = 16,
        TextFlagCapSentences = 16384,
        TextFlagCapWords = 8192,
        TextFlagCapCharacters = 4096,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        NumberFlagDecimal = 8192,
        NumberFlagSigned = 4096,
        NumberVariationPassword = 16,
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        Paragraph = 51,
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
        SeparatorLineBreakDiv = 256,
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);

        int GetSpanStart(Java.Lang.Object tag);

        int GetSpanEnd(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);

        void RemoveSpan(Java.Lang.Object what);
    }

    public partial interface IEditable : ISpannable
    {
        int Length();

        IEditable Append(string text);

        IEditable Insert(int where, string text);

        IEditable Replace(int st, int en, string text);

        IEditable Delete(int st, int en);

        void Clear();
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);

        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);

        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }

    public interface IInputFilter : IJavaObject
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }

        /// <summary>
        /// Always returns null, which in Android means "keep the change as it is", so this stub
        /// never cuts input down to Max, unlike Android's length filter, which trims text that
        /// would go past the limit.
        /// </summary>
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend) => null;
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int beforeCount, int afterCount)
        {
            Text = text?.ToString() ?? "";
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    /// <summary>Text with spans: the characters and the spans set on them.</summary>
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        protected string _text;
        private readonly List<(Java.Lang.Object What, int Start, int End)> _spans = new List<(Java.Lang.Object, int, int)>();

        public SpannableString(string source)
        {
            _text = source ?? "";
        }

        public SpannableString(Java.Lang.ICharSequence source)
            : this(source?.ToString())
        {
        }

        public int Length() => _text.Length;

        public char CharAt(int index) => _text[index];

        /// <summary>
        /// The flags are ignored and there is no bounds check, and setting the same object again
        /// adds a second entry, unlike Android, which moves a span that is already attached.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => _spans.Add((what, start, end));

        public void RemoveSpan(Java.Lang.Object what) => _spans.RemoveAll(s => s.What == what);

        /// <summary>The spans over the range; an empty range (a place) takes those that start, end or run there.</summary>
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
            => _spans.Where(s => start == end ? s.Start <= start && s.End >= start : s.Start < end && s.End > start).Select(s => s.What).ToArray();

        public T[] GetSpans<T>(int start, int end) => _spans.Where(s => s.Start < end && s.End > start).Select(s => s.What).OfType<T>().ToArray();

        /// <summary>
        /// A tag that is not attached gives 0 here (the default tuple), unlike Android, which
        /// returns -1.
        /// </summary>
        public int GetSpanStart(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).Start;

        /// <summary>
        /// A tag that is not attached gives 0 here, unlike Android, which returns -1.
        /// </summary>
        public int GetSpanEnd(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).End;

        public override string ToString() => _text;
    }

    public partial class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder()
            : base("")
        {
        }

        public SpannableStringBuilder(string text)
            : base(text)
        {
        }

        public SpannableStringBuilder(Java.Lang.ICharSequence text)
            : base(text)
        {
        }

        internal void Set(string text) => _text = text ?? "";

        public IEditable Append(string text)
        {
            _text += text;
            Edited?.Invoke(_text);
            return this;
        }

        public SpannableStringBuilder Append(Java.Lang.ICharSequence text)
        {
            _text += text?.ToString();
            Edited?.Invoke(_text);
            return this;
        }

        public IEditable Insert(int where, string text)
        {
            // Span positions stay where they were on Insert, Replace and Delete, unlike Android's
            // builder, which shifts its spans to follow the edit.
            _text = _text.Insert(where, text);
            Edited?.Invoke(_text);
            return this;
        }

        public IEditable Replace(int st, int en, string text)
        {
            _text = _text.Substring(0, st) + text + _text.Substring(en);
            Edited?.Invoke(_text);
            return this;
        }

        public IEditable Delete(int st, int en)
        {
            _text = _text.Remove(st, en - st);
            Edited?.Invoke(_text);
            return this;
        }

        public void Clear()
        {
            _text = "";
            Edited?.Invoke(_text);
        }
    }

    public class SpannedString : SpannableString
    {
        public SpannedString(Java.Lang.ICharSequence source)
            : base(source)
        {
        }
    }

    public static partial class Html
    {
        /// <summary>The text without its tags; each link (a href) becomes a URLSpan over its text.</summary>
        public static ISpanned FromHtml(string source)
        {
            var text = "";
            var links = new List<(string Url, int Start, int End)>();
            var at = 0;
            foreach (Match anchor in Regex.Matches(source ?? "", "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                text += Strip(source.Substring(at, anchor.Index - at));
                var start = text.Length;
                text += Strip(anchor.Groups[2].Value);
                links.Add((System.Net.WebUtility.HtmlDecode(anchor.Groups[1].Value), start, text.Length));
                at = anchor.Index + anchor.Length;
            }
            var spanned = new SpannableString(text + Strip(source?.Substring(at)));
            links.ForEach(link => spanned.SetSpan(new Style.URLSpan(link.Url), link.Start, link.End, SpanTypes.ExclusiveExclusive));
            return spanned;
        }

        /// <summary>
        /// The flags are ignored, so legacy and compact modes give the same text here.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

        private static string Strip(string source)
        {
            if (source == null)
            {
                return "";
            }
            var text = Regex.Replace(source, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", "");
            return System.Net.WebUtility.HtmlDecode(text);
        }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

        public static bool IsEmpty(Java.Lang.ICharSequence str) => string.IsNullOrEmpty(str?.ToString());

        public static string Join(string delimiter, IEnumerable<object> tokens) => string.Join(delimiter, tokens);

        public static bool IsDigitsOnly(string str) => str.All(char.IsDigit);

        public enum TruncateAt
        {
            Start = 0,
            Middle = 1,
            End = 2,
            Marquee = 3,
        }
    }

    public enum LayoutAlignment
    {
        AlignNormal = 0,
        AlignOpposite = 1,
        AlignCenter = 2,
    }

    /// <summary>A text view's layout: one line per line of text, one pixel per character.</summary>
    public class Layout : Java.Lang.Object
    {
        private readonly TextView _view;

        internal Layout(TextView view)
        {
            _view = view;
        }

        public int LineCount => _view.LineCount;

        public int GetLineForVertical(int vertical) => Math.Max(0, Math.Min(LineCount - 1, vertical / Math.Max(1, _view.LineHeight)));

        public int GetOffsetForHorizontal(int line, float horiz)
        {
            var lines = _view.Text.Split('\n');
            var start = lines.Take(line).Sum(l => l.Length + 1);
            return Math.Min(start + (int)horiz, _view.Text.Length);
        }

        public int GetLineStart(int line) => _view.Text.Split('\n').Take(line).Sum(l => l.Length + 1);

        public int GetLineEnd(int line) => GetLineStart(line) + _view.Text.Split('\n')[line].Length;

        /// <summary>
        /// Always 0, since this layout never ellipsizes a line.
        /// </summary>
        public int GetEllipsisCount(int line) => 0;
    }

    public class TextPaint : Android.Graphics.Paint
    {
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
        bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e);
    }

    public interface ITransformationMethod : IJavaObject
    {
        Java.Lang.ICharSequence GetTransformationFormatted(Java.Lang.ICharSequence source, View view);
    }

    public interface IKeyListener : IJavaObject
    {
    }

    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public virtual bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e) => false;
    }

    public class ScrollingMovementMethod : BaseMovementMethod
    {
        public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
    }

    public class LinkMovementMethod : ScrollingMovementMethod
    {
        public static new IMovementMethod Instance { get; } = new LinkMovementMethod();

        /// <summary>A finger down or up on a clickable span takes the touch; up clicks it.</summary>
        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down)
            {
                return base.OnTouchEvent(widget, buffer, e);
            }
            // The touched character: the point less the padding, plus the scroll, on the layout.
            var line = widget.Layout.GetLineForVertical((int)e.GetY() - widget.TotalPaddingTop + widget.ScrollY);
            var offset = widget.Layout.GetOffsetForHorizontal(line, (int)e.GetX() - widget.TotalPaddingLeft + widget.ScrollX);
            var link = buffer.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(Style.ClickableSpan))).OfType<Style.ClickableSpan>().FirstOrDefault();
            if (link == null)
            {
                return base.OnTouchEvent(widget, buffer, e);
            }
            if (e.Action == MotionEventActions.Up)
            {
                link.OnClick(widget);
            }
            return true;
        }
    }

    public class ReplacementTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        /// <summary>
        /// Returns the source unchanged, so the password, hide-returns and single-line methods
        /// below show text as it is, unlike Android, where they mask the characters or replace line
        /// breaks.
        /// </summary>
        public virtual Java.Lang.ICharSequence GetTransformationFormatted(Java.Lang.ICharSequence source, View view) => source;
    }

    public class PasswordTransformationMethod : ReplacementTransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    public class HideReturnsTransformationMethod : ReplacementTransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }

    public class SingleLineTransformationMethod : ReplacementTransformationMethod
    {
        public static SingleLineTransformationMethod Instance { get; } = new SingleLineTransformationMethod();
    }

    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        /// <summary>
        /// The accepted characters are ignored, so the listener restricts no input, unlike
        /// Android's.
        /// </summary>
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener();
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
            ForegroundColor = color.ToArgb();
        }

        public ForegroundColorSpan(int color)
        {
            ForegroundColor = color;
        }

        public int ForegroundColor { get; }
    }

    public class BackgroundColorSpan : CharacterStyle
    {
        /// <summary>
        /// The color is dropped here, as are the arguments of the size, typeface and image spans
        /// below, unlike Android, where each span keeps what it was given.
        /// </summary>
        public BackgroundColorSpan(Android.Graphics.Color color)
        {
        }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style)
        {
            Style = style;
        }

        public Android.Graphics.TypefaceStyle Style { get; }
    }

    public class UnderlineSpan : CharacterStyle
    {
    }

    public class StrikethroughSpan : CharacterStyle
    {
    }

    public class RelativeSizeSpan : CharacterStyle
    {
        public RelativeSizeSpan(float proportion)
        {
            SizeChange = proportion;
        }

        public float SizeChange { get; }
    }

    public class AbsoluteSizeSpan : CharacterStyle
    {
        public AbsoluteSizeSpan(int size)
        {
        }

        public AbsoluteSizeSpan(int size, bool dip)
        {
        }
    }

    public class TypefaceSpan : CharacterStyle
    {
        public TypefaceSpan(string family)
        {
        }
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);

        public virtual void UpdateDrawState(TextPaint ds)
        {
        }
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        public override void OnClick(View widget) => widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    public class ImageSpan : CharacterStyle
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable drawable)
        {
        }

        public ImageSpan(Android.Content.Context context, int resourceId)
        {
        }
    }
}
