// Stand-in for MvvmCross's ResxLocalization plugin (MvxResxTextProvider): texts from one or more
// System.Resources.ResourceManager sets in the current language; the first non-empty one wins.
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Resources;
using MvvmCross.Localization;

namespace MvvmCross.Plugin.ResxLocalization
{
    public class MvxResxTextProvider : IMvxTextProvider
    {
        protected readonly IList<ResourceManager> _resourceManagers;

        public MvxResxTextProvider(ResourceManager resourceManager)
            : this(new List<ResourceManager> { resourceManager })
        {
        }

        public MvxResxTextProvider(IList<ResourceManager> resourceManagers)
        {
            _resourceManagers = resourceManagers;
            CurrentLanguage = CultureInfo.CurrentUICulture;
        }

        public CultureInfo CurrentLanguage { get; set; }

        /// <summary>
        /// The key is the non-empty parts joined with dots: namespaceKey.typeKey.name.
        /// </summary>
        public virtual string GetText(string namespaceKey, string typeKey, string name)
        {
            var key = string.Join(".", new[] { namespaceKey, typeKey, name }.Where(part => !string.IsNullOrEmpty(part)));
            foreach (var resourceManager in _resourceManagers)
            {
                var text = resourceManager.GetString(key, CurrentLanguage);
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }

            return null;
        }
    }
}
