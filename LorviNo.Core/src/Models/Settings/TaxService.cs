/*
 * Loads the tax office list from an asset file the first time Outposts is read, then keeps it
 * cached and sorted by place name. Sorting ignores the common office prefix, so names order by the
 * town that follows it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MvvmCross;
using LorviNo.Core.Services.Files;

namespace LorviNo.Core.Models.Settings
{
    public static class TaxService
    {
        public static readonly System.Lazy<IReadOnlyList<OutpostInfo>> Outposts =
            new System.Lazy<IReadOnlyList<OutpostInfo>>(MockOutposts);

        private static IReadOnlyList<OutpostInfo> MockOutposts()
        {
            // Each line is split on ';' and its first two fields become the outpost, so every line
            // must hold at least two fields.
            var list = Mvx.IoCProvider.Resolve<ICoreAssetLoadService>().LoadAssetFile("tax_outposts.txt").Split('\n')
                .Select(csv => csv.Split(';'))
                .Select(split => new OutpostInfo(split[0], split[1])).ToList();
            list.Sort(new OutpostComparer());
            return list;
        }

        private class OutpostComparer : IComparer<OutpostInfo>
        {
            /// <summary>
            /// Names matching this prefix sort by the captured remainder. For example, "URZĄD
            /// SKARBOWY W RADOMIU" sorts under "RADOMIU", while other names sort as a whole.
            /// </summary>
            private Regex _officePattern = new Regex("URZĄD SKARBOWY\\s?W?\\s+(.*)");

            public int Compare(OutpostInfo x, OutpostInfo y)
            {
                // Upper-casing before matching lets the upper-case pattern match names written in
                // any case. string.Compare here uses the current culture.
                return string.Compare(Trim(x.Name.ToUpper()), Trim(y.Name.ToUpper()));
            }

            private string Trim(string name)
            {
                var m = _officePattern.Match(name);
                if (m.Success)
                    return m.Groups[1].Value;
                return name;
            }
        }
    }
}
