// Stand-in for MvvmCross (IMvxTextProvider, IMvxLanguageBinder, MvxLanguageBinder,
// MvxLanguageConverter): texts looked up by key through the registered text provider, as the
// "Language" converter does for TextSource bindings.
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }

    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);

        string GetText(string entryKey, params object[] args);
    }

    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName = null, string typeName = null)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        /// <summary>
        /// The provider is resolved on each lookup, so a language change of the provider shows at
        /// once. A missing text gives the key back.
        /// </summary>
        public string GetText(string entryKey)
        {
            var text = Mvx.IoCProvider.Resolve<IMvxTextProvider>().GetText(_namespaceName, _typeName, entryKey);
            return text ?? entryKey;
        }

        public string GetText(string entryKey, params object[] args)
        {
            var format = GetText(entryKey);
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }

    /// <summary>
    /// Converts a language binder and a key (the converter parameter) into the text.
    /// </summary>
    public class MvxLanguageConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IMvxLanguageBinder binder))
            {
                return null;
            }

            var key = parameter as string;
            return key == null ? null : binder.GetText(key);
        }
    }
}
