/*
 * Loads outposts from the insurance_outposts.txt asset, one id;name pair per newline-separated
 * line. It sorts them by name and feeds them to a dropdown that preselects the first.
 */
namespace LorviNo.Core.Models.Settings
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using MvvmCross;
    using LorviNo.Core.Services.Files;

    public static class InsuranceService
    {
        public static IEnumerable<OutpostInfo> MockOutposts()
        {
            var services = new List<OutpostInfo>();
            var loader = Mvx.IoCProvider.Resolve<ICoreAssetLoadService>();
            var input = loader.LoadAssetFile("insurance_outposts.txt");
            var outposts = input.Split('\n');
            foreach (var item in outposts)
            {
                var values = item.Split(';');
                services.Add(new OutpostInfo(values[0], values[1]));
            }

            // Compares uppercased names with any "NFZ W " phrase and the text before it removed,
            // so an office named after its city sorts under the city.
            services.Sort(new OutpostsComparer());
            return services;
        }

        private class OutpostsComparer : IComparer<OutpostInfo>
        {
            public int Compare(OutpostInfo x, OutpostInfo y)
            {
                return string.Compare(Trim(x.Name.ToUpper()), Trim(y.Name.ToUpper()));
            }

            /// <summary>
            /// Returns the text after the first "NFZ W " in the name, or the whole name when the
            /// phrase is absent; for example, "NFZ W KRAKOWIE" yields "KRAKOWIE". The match isn't
            /// anchored, so any text before the phrase is dropped too.
            /// </summary>
            private string Trim(string name)
            {
                var match = _officePattern.Match(name);
                if (match.Success)
                {
                    return match.Groups[1].Value;
                }

                return name;
            }

            private Regex _officePattern = new Regex("NFZ W (.*)");
        }
    }

    public class InsuranceSettingInfo : DropdownSettingInfo<OutpostInfo>
    {
        public InsuranceSettingInfo(string title)
        {
            Title = title;

            Items.AddRange(InsuranceService.MockOutposts());

            // The asset must hold at least one line, as First throws on an empty list.
            SelectedItem = Items.First();
        }
    }
}
