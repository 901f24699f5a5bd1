// Stand-in for MvvmCross's binding core (MvxBindingDescription and the parser of MvxBind texts):
// what one binding joins (a target property or event, a source path or literal, a converter and
// its parameter, a fallback value and a mode), read from texts such as
// "Text Name; Click LoginCommand, CommandParameter=1; Visibility IsBusy, Converter=Visibility"
// or, in the function form, "Visibility Visibility(IsBusy)", or with the Format combiner,
// "Text Format('{0:0.00}', Sum)".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        /// <summary>
        /// The target's property or event, e.g. "Text" or "Click".
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// The source property path, e.g. "User.Name"; empty for the data context itself.
        /// </summary>
        public string SourcePath { get; set; } = string.Empty;

        public bool HasLiteral { get; set; }

        public object Literal { get; set; }

        /// <summary>
        /// A converter given by name, looked up in the converter registry when bound.
        /// </summary>
        public string ConverterName { get; set; }

        public IMvxValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public bool HasFallback { get; set; }

        public object FallbackValue { get; set; }

        public bool HasCommandParameter { get; set; }

        public object CommandParameter { get; set; }

        public MvxBindingMode Mode { get; set; } = MvxBindingMode.Default;

        public override string ToString()
        {
            var source = HasLiteral ? "'" + Literal + "'" : SourcePath;
            return ConverterName == null ? $"{TargetName} {source}" : $"{TargetName} {ConverterName}({source})";
        }
    }

    /// <summary>
    /// Reads binding descriptions from MvxBind texts.
    /// </summary>
    public static class MvxBindingDescriptionParser
    {
        public static IList<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return result;
            }

            foreach (var part in SplitTopLevel(text, ';'))
            {
                var trimmed = part.Trim();
                if (trimmed.Length == 0)
                {
                    continue;
                }

                result.Add(ParseOne(trimmed));
            }

            return result;
        }

        private static MvxBindingDescription ParseOne(string text)
        {
            var space = IndexOfWhiteSpace(text);
            var description = new MvxBindingDescription
            {
                TargetName = space < 0 ? text : text.Substring(0, space).Trim()
            };
            var rest = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
            var pieces = SplitTopLevel(rest, ',');
            var first = true;
            foreach (var rawPiece in pieces)
            {
                var piece = rawPiece.Trim();
                var equals = IndexOfTopLevel(piece, '=');
                if (first && equals < 0)
                {
                    ParseSource(piece, description);
                    first = false;
                    continue;
                }

                first = false;
                if (equals < 0)
                {
                    continue;
                }

                var key = piece.Substring(0, equals).Trim();
                var value = piece.Substring(equals + 1).Trim();
                switch (key.ToLowerInvariant())
                {
                    case "converter":
                        description.ConverterName = value;
                        break;
                    case "converterparameter":
                        description.ConverterParameter = ParseLiteral(value);
                        break;
                    case "fallbackvalue":
                        description.HasFallback = true;
                        description.FallbackValue = ParseLiteral(value);
                        break;
                    case "commandparameter":
                        description.HasCommandParameter = true;
                        description.CommandParameter = ParseLiteral(value);
                        break;
                    case "mode":
                        description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value, true);
                        break;
                    case "path":
                    case "source":
                        ParseSource(value, description);
                        break;
                }
            }

            return description;
        }

        /// <summary>
        /// A path, a quoted literal or number, a converter call: Name(source[, parameter]), or
        /// the Format combiner over one path: Format('format', source).
        /// </summary>
        private static void ParseSource(string text, MvxBindingDescription description)
        {
            text = text.Trim();
            var open = text.IndexOf('(');
            if (open > 0 && text.EndsWith(")", StringComparison.Ordinal) && !IsQuoted(text))
            {
                description.ConverterName = text.Substring(0, open).Trim();
                var arguments = SplitTopLevel(text.Substring(open + 1, text.Length - open - 2), ',');
                // Only the two-argument form becomes a format converter in this stub. With more
                // sources, as in Format('{0} {1}', A, B), the text falls through to the converter
                // form below: "Format" becomes a converter name, the quoted format becomes a
                // literal source, and A becomes the converter parameter. MvvmCross's Tibet Format
                // combiner instead takes any number of sources.
                if (description.ConverterName == "Format" && arguments.Count == 2)
                {
                    description.ConverterName = null;
                    description.Converter = new FormatConverter((string)ParseLiteral(arguments[0]));
                    ParseSource(arguments[1], description);
                    return;
                }

                ParseSource(arguments.Count > 0 ? arguments[0] : string.Empty, description);
                if (arguments.Count > 1)
                {
                    description.ConverterParameter = ParseLiteral(arguments[1].Trim());
                }

                return;
            }

            if (text.Length == 0 || text == ".")
            {
                description.SourcePath = string.Empty;
                return;
            }

            if (IsQuoted(text) || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                description.HasLiteral = true;
                description.Literal = ParseLiteral(text);
                return;
            }

            // Any other text is kept as the path, exactly as written. So Tibet expressions that
            // MvvmCross evaluates, such as !IsBusy or A + B, become a path string here rather than
            // an operation.
            description.SourcePath = text;
        }

        internal static object ParseLiteral(string text)
        {
            text = text?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            if (IsQuoted(text))
            {
                return text.Substring(1, text.Length - 2).Replace("\\'", "'").Replace("\\\"", "\"");
            }

            if (string.Equals(text, "null", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            if (bool.TryParse(text, out var flag))
            {
                return flag;
            }

            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var whole))
            {
                return whole;
            }

            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }

            return text;
        }

        private static bool IsQuoted(string text)
        {
            return text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0];
        }

        private static int IndexOfWhiteSpace(string text)
        {
            for (var i = 0; i < text.Length; i++)
            {
                if (char.IsWhiteSpace(text[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        private static int IndexOfTopLevel(string text, char wanted)
        {
            var depth = 0;
            char quote = '\0';
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0')
                {
                    if (c == quote && text[i - 1] != '\\')
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (c == wanted && depth == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        private static List<string> SplitTopLevel(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            var depth = 0;
            char quote = '\0';
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0')
                {
                    if (c == quote && text[i - 1] != '\\')
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(' || c == '[')
                {
                    depth++;
                }
                else if (c == ')' || c == ']')
                {
                    depth--;
                }
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(c);
            }

            if (current.Length > 0 || parts.Count > 0)
            {
                parts.Add(current.ToString());
            }

            return parts;
        }

        /// <summary>
        /// Format's result: string.Format of the format with the source's value.
        /// </summary>
        private class FormatConverter : MvxValueConverter
        {
            private readonly string _format;

            public FormatConverter(string format)
            {
                _format = format;
            }

            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return string.Format(_format, value);
            }
        }
    }
}
