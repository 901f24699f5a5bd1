/*
 * Presents a fixed list of nationality code and name pairs as a searchable, name-sorted list and
 * hands the chosen entry back through a callback. Prepare stores the callback and fills the
 * observable collection with every entry sorted by name. Changing SearchTerm refills the
 * collection with the entries whose name contains the term, ignoring case, and toggles the clear
 * button. Selecting an entry invokes the callback and then closes the view. The source list is
 * only read, never changed, so every search starts again from the full set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.ViewModels.Base;

using DynamicData;
using DynamicData.Binding;

namespace LorviNo.Core.ViewModels.Corona
{
    /// <summary>
    /// Immutable pair of a three-letter upper-case code and a display name. Searching and sorting
    /// use only Name, so Code is never shown to the search and only reaches the caller through the
    /// selected object.
    /// </summary>
    public class Nationality
    {
        /// <summary>
        /// Both values are stored as given with no validation, so null or empty strings are kept.
        /// </summary>
        public Nationality(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Three-letter code as listed below, for example "POL" for Poland. Two entries can share a
        /// name but differ in code, so the code is what tells them apart.
        /// </summary>
        public string Code { get; }

        public string Name { get; }
    }

    /// <summary>
    /// The navigation parameter is the callback that receives the selection. It may be null, in
    /// which case selecting just closes the view.
    /// </summary>
    public class SelectNationalityViewModel : BaseApplicationMvxViewModel<Action<Nationality>>
    {
        /// <summary>
        /// Source data in no particular name order, which is why every path that fills
        /// Nationalities sorts by Name. The name "Congo" appears twice, with codes COD and COG.
        /// Both entries survive filtering and sorting because OrderBy is stable, so COD stays ahead
        /// of COG. Names with accented letters, such as Curaçao, Réunion, Côte d'Ivoire and Åland
        /// Islands, are sorted by the default culture-sensitive string comparer, so their position
        /// can vary with the device culture.
        /// </summary>
        private IList<Nationality> _nationalities = new List<Nationality>()
        {
            new Nationality("AFG", "Afghanistan"),
            new Nationality("ALB", "Albania"),
            new Nationality("DZA", "Algeria"),
            new Nationality("AND", "Andorra"),
            new Nationality("AGO", "Angola"),
            new Nationality("AIA", "Anguilla"),
            new Nationality("ATA", "Antarctica"),
            new Nationality("ATG", "Antigua and Barbuda"),
            new Nationality("SAU", "Saudi Arabia"),
            new Nationality("ARG", "Argentina"),
            new Nationality("ARM", "Armenia"),
            new Nationality("ABW", "Aruba"),
            new Nationality("AUS", "Australia"),
            new Nationality("AUT", "Austria"),
            new Nationality("AZE", "Azerbaijan"),
            new Nationality("BHS", "Bahamas"),
            new Nationality("BHR", "Bahrain"),
            new Nationality("BGD", "Bangladesh"),
            new Nationality("BRB", "Barbados"),
            new Nationality("BEL", "Belgium"),
            new Nationality("BLZ", "Belize"),
            new Nationality("BEN", "Benin"),
            new Nationality("BMU", "Bermuda"),
            new Nationality("BTN", "Bhutan"),
            new Nationality("BLR", "Belarus"),
            new Nationality("BOL", "Bolivia"),
            new Nationality("BES", "Bonaire"),
            new Nationality("BIH", "Bosnia and Herzegovina"),
            new Nationality("BWA", "Botswana"),
            new Nationality("BRA", "Brazil"),
            new Nationality("BRN", "Brunei Darussalam"),
            new Nationality("IOT", "British Indian Ocean Territory"),
            new Nationality("VGB", "Virgin Islands, British"),
            new Nationality("BGR", "Bulgaria"),
            new Nationality("BFA", "Burkina Faso"),
            new Nationality("BDI", "Burundi"),
            new Nationality("CHL", "Chile"),
            new Nationality("CHN", "China"),
            new Nationality("HRV", "Croatia"),
            new Nationality("CUW", "Curaçao"),
            new Nationality("CYP", "Cyprus"),
            new Nationality("TCD", "Chad"),
            new Nationality("MNE", "Montenegro"),
            new Nationality("CZE", "Czechia"),
            new Nationality("UMI", "United States Minor Outlying Islands"),
            new Nationality("DNK", "Denmark"),
            new Nationality("COD", "Congo"),
            new Nationality("DMA", "Dominica"),
            new Nationality("DOM", "Dominican Republic"),
            new Nationality("DJI", "Djibouti"),
            new Nationality("EGY", "Egypt"),
            new Nationality("ECU", "Ecuador"),
            new Nationality("ERI", "Eritrea"),
            new Nationality("EST", "Estonia"),
            new Nationality("ETH", "Ethiopia"),
            new Nationality("FLK", "Falkland Islands"),
            new Nationality("FJI", "Fiji"),
            new Nationality("PHL", "Philippines"),
            new Nationality("FIN", "Finland"),
            new Nationality("FRA", "France"),
            new Nationality("ATF", "French Southern Territories"),
            new Nationality("GAB", "Gabon"),
            new Nationality("GMB", "Gambia"),
            new Nationality("SGS", "South Georgia and the South Sandwich Islands"),
            new Nationality("GHA", "Ghana"),
            new Nationality("GIB", "Gibraltar"),
            new Nationality("GRC", "Greece"),
            new Nationality("GRD", "Grenada"),
            new Nationality("GRL", "Greenland"),
            new Nationality("GEO", "Georgia"),
            new Nationality("GUM", "Guam"),
            new Nationality("GGY", "Guernsey"),
            new Nationality("GUF", "French Guiana"),
            new Nationality("GUY", "Guyana"),
            new Nationality("GLP", "Guadeloupe"),
            new Nationality("GTM", "Guatemala"),
            new Nationality("GNB", "Guinea-Bissau"),
            new Nationality("GNQ", "Equatorial Guinea"),
            new Nationality("GIN", "Guinea"),
            new Nationality("HTI", "Haiti"),
            new Nationality("ESP", "Spain"),
            new Nationality("NLD", "Netherlands"),
            new Nationality("HND", "Honduras"),
            new Nationality("HKG", "Hong Kong"),
            new Nationality("IND", "India"),
            new Nationality("IDN", "Indonesia"),
            new Nationality("IRQ", "Iraq"),
            new Nationality("IRN", "Iran"),
            new Nationality("IRL", "Ireland"),
            new Nationality("ISL", "Iceland"),
            new Nationality("ISR", "Israel"),
            new Nationality("JAM", "Jamaica"),
            new Nationality("JPN", "Japan"),
            new Nationality("YEM", "Yemen"),
            new Nationality("JEY", "Jersey"),
            new Nationality("JOR", "Jordan"),
            new Nationality("CYM", "Cayman Islands"),
            new Nationality("KHM", "Cambodia"),
            new Nationality("CMR", "Cameroon"),
            new Nationality("CAN", "Canada"),
            new Nationality("QAT", "Qatar"),
            new Nationality("KAZ", "Kazakhstan"),
            new Nationality("KEN", "Kenya"),
            new Nationality("KGZ", "Kyrgyzstan"),
            new Nationality("KIR", "Kiribati"),
            new Nationality("COL", "Colombia"),
            new Nationality("COM", "Comoros"),
            new Nationality("COG", "Congo"),
            new Nationality("KOR", "Republic of Korea"),
            new Nationality("PRK", "Democratic People's Republic of Korea"),
            new Nationality("CRI", "Costa Rica"),
            new Nationality("CUB", "Cuba"),
            new Nationality("KWT", "Kuwait"),
            new Nationality("LAO", "Lao People's Democratic Republic"),
            new Nationality("LSO", "Lesotho"),
            new Nationality("LBN", "Lebanon"),
            new Nationality("LBR", "Liberia"),
            new Nationality("LBY", "Libyan Arab Jamahiriya"),
            new Nationality("LIE", "Liechtenstein"),
            new Nationality("LTU", "Lithuania"),
            new Nationality("LUX", "Luxembourg"),
            new Nationality("LVA", "Latvia"),
            new Nationality("MKD", "Macedonia"),
            new Nationality("MDG", "Madagascar"),
            new Nationality("MYT", "Mayotte"),
            new Nationality("MAC", "Macao"),
            new Nationality("MWI", "Malawi"),
            new Nationality("MDV", "Maldives"),
            new Nationality("MYS", "Malaysia"),
            new Nationality("MLI", "Mali"),
            new Nationality("MNP", "Northern Mariana Islands"),
            new Nationality("MAR", "Morocco"),
            new Nationality("MTQ", "Martinique"),
            new Nationality("MRT", "Mauritania"),
            new Nationality("MUS", "Mauritius"),
            new Nationality("MEX", "Mexico"),
            new Nationality("FSM", "Micronesia"),
            new Nationality("MMR", "Myanmar"),
            new Nationality("MDA", "Moldova"),
            new Nationality("MCO", "Monaco"),
            new Nationality("MNG", "Mongolia"),
            new Nationality("MSR", "Montserrat"),
            new Nationality("MOZ", "Mozambique"),
            new Nationality("NAM", "Namibia"),
            new Nationality("NRU", "Nauru"),
            new Nationality("NPL", "Nepal"),
            new Nationality("DEU", "Germany"),
            new Nationality("NER", "Niger"),
            new Nationality("NGA", "Nigeria"),
            new Nationality("NIC", "Nicaragua"),
            new Nationality("NIU", "Niue"),
            new Nationality("NFK", "Norfolk Island"),
            new Nationality("NOR", "Norway"),
            new Nationality("NCL", "New Caledonia"),
            new Nationality("NZL", "New Zealand"),
            new Nationality("OMN", "Oman"),
            new Nationality("PAK", "Pakistan"),
            new Nationality("PLW", "Palau"),
            new Nationality("PSE", "Palestine"),
            new Nationality("PAN", "Panama"),
            new Nationality("PNG", "Papua New Guinea"),
            new Nationality("PRY", "Paraguay"),
            new Nationality("PER", "Peru"),
            new Nationality("PCN", "Pitcairn"),
            new Nationality("PYF", "French Polynesia"),
            new Nationality("POL", "Poland"),
            new Nationality("PRI", "Puerto Rico"),
            new Nationality("PRT", "Portugal"),
            new Nationality("ZAF", "South Africa"),
            new Nationality("CAF", "Central African Republic"),
            new Nationality("CPV", "Cape Verde"),
            new Nationality("REU", "Réunion"),
            new Nationality("RUS", "Russian Federation"),
            new Nationality("ROU", "Romania"),
            new Nationality("RWA", "Rwanda"),
            new Nationality("ESH", "Western Sahara"),
            new Nationality("KNA", "Saint Kitts and Nevis"),
            new Nationality("LCA", "Saint Lucia"),
            new Nationality("VCT", "Saint Vincent and the Grenadines"),
            new Nationality("BLM", "Saint Barthélemy"),
            new Nationality("MAF", "Saint Martin"),
            new Nationality("SPM", "Saint Pierre and Miquelon"),
            new Nationality("SLV", "El Salvador"),
            new Nationality("ASM", "American Samoa"),
            new Nationality("WSM", "Samoa"),
            new Nationality("SMR", "San Marino"),
            new Nationality("SEN", "Senegal"),
            new Nationality("SRB", "Serbia"),
            new Nationality("SYC", "Seychelles"),
            new Nationality("SLE", "Sierra Leone"),
            new Nationality("SGP", "Singapore"),
            new Nationality("SXM", "Sint Maarten"),
            new Nationality("SVK", "Slovakia"),
            new Nationality("SVN", "Slovenia"),
            new Nationality("SOM", "Somalia"),
            new Nationality("LKA", "Sri Lanka"),
            new Nationality("USA", "United States"),
            new Nationality("SWZ", "Eswatini"),
            new Nationality("SDN", "Sudan"),
            new Nationality("SSD", "South Sudan"),
            new Nationality("SUR", "Suriname"),
            new Nationality("SJM", "Svalbard and Jan Mayen"),
            new Nationality("SYR", "Syrian Arab Republic"),
            new Nationality("CHE", "Switzerland"),
            new Nationality("SWE", "Sweden"),
            new Nationality("TJK", "Tajikistan"),
            new Nationality("THA", "Thailand"),
            new Nationality("TWN", "Taiwan"),
            new Nationality("TZA", "Tanzania"),
            new Nationality("TLS", "Timor-Leste"),
            new Nationality("TGO", "Togo"),
            new Nationality("TKL", "Tokelau"),
            new Nationality("TON", "Tonga"),
            new Nationality("TTO", "Trinidad and Tobago"),
            new Nationality("TUN", "Tunisia"),
            new Nationality("TUR", "Turkey"),
            new Nationality("TKM", "Turkmenistan"),
            new Nationality("TCA", "Turks and Caicos Islands"),
            new Nationality("TUV", "Tuvalu"),
            new Nationality("UGA", "Uganda"),
            new Nationality("UKR", "Ukraine"),
            new Nationality("URY", "Uruguay"),
            new Nationality("UZB", "Uzbekistan"),
            new Nationality("VUT", "Vanuatu"),
            new Nationality("WLF", "Wallis and Futuna"),
            new Nationality("VAT", "Vatican"),
            new Nationality("VEN", "Venezuela"),
            new Nationality("HUN", "Hungary"),
            new Nationality("GBR", "United Kingdom"),
            new Nationality("VNM", "Viet Nam"),
            new Nationality("ITA", "Italy"),
            new Nationality("CIV", "Côte d'Ivoire"),
            new Nationality("BVT", "Bouvet Island"),
            new Nationality("CXR", "Christmas Island"),
            new Nationality("IMN", "Isle of Man"),
            new Nationality("SHN", "Saint Helena"),
            new Nationality("ALA", "Åland Islands"),
            new Nationality("COK", "Cook Islands"),
            new Nationality("VIR", "Virgin Islands"),
            new Nationality("HMD", "Heard Island and McDonald Islands"),
            new Nationality("CCK", "Cocos Islands"),
            new Nationality("MHL", "Marshall Islands"),
            new Nationality("FRO", "Faroe Islands"),
            new Nationality("SLB", "Solomon Islands"),
            new Nationality("STP", "Sao Tome and Principe"),
            new Nationality("ZMB", "Zambia"),
            new Nationality("ZWE", "Zimbabwe"),
            new Nationality("ARE", "United Arab Emirates"),
        };

        /// <summary>
        /// Backing field for the search text. It starts null, which the filter treats the same as
        /// empty.
        /// </summary>
        private string _searchTerm;
        /// <summary>
        /// Callback set in Prepare and invoked once per selection.
        /// </summary>
        private Action<Nationality> _onSelected;

        /// <summary>
        /// Drives the visibility of the clear button. It is true exactly when the last accepted
        /// search text is non-empty.
        /// </summary>
        private bool _showClear;
        public bool ShowClear { get => _showClear; set => SetProperty(ref _showClear, value); }

        public string SearchTerm
        {
            get => _searchTerm;
            // SetProperty returns false when the value is unchanged, so typing the same text again
            // neither refilters nor raises notifications. A change from null to empty still counts
            // as a change and rebuilds the full list.
            set
            {
                if ( SetProperty(ref _searchTerm, value) )
                {
                    // Example: "po" shows the button; clearing to "" hides it.
                    this.ShowClear = !String.IsNullOrEmpty(value);
                    FilterNationalities(value);
                }
            }
        }

        /// <summary>
        /// Rebuilds the bound collection from scratch on every call rather than diffing it. A null
        /// or empty value restores all entries sorted by name.
        /// </summary>
        private void FilterNationalities(string value)
        {
            // Emptied first so the result never mixes old and new matches.
            Nationalities.Clear();
            if ( String.IsNullOrEmpty(value) )
            {
                Nationalities.AddRange(_nationalities.OrderBy(n => n.Name));
            }
            else
            {
                // Case-insensitive substring match on the name only, using invariant lower-casing
                // of both sides. Example: "guinea" matches Equatorial Guinea, Guinea,
                // Guinea-Bissau and Papua New Guinea, shown in that order after sorting. Accents
                // are not folded, so "cote" does not match "Côte d'Ivoire", and no code such as
                // "GIN" is searched.
                var filteredNationalities = _nationalities.Where(n => n.Name.ToLowerInvariant().Contains(value.ToLowerInvariant()))
                                                   .OrderBy(n => n.Name);
                // An empty match set leaves the collection empty, with no placeholder entry.
                Nationalities.AddRange(filteredNationalities);
            }
        }

        /// <summary>
        /// The single instance bound to the view. It is mutated in place, never replaced, so
        /// existing bindings keep working.
        /// </summary>
        public ObservableCollection<Nationality> Nationalities { get; } = new ObservableCollection<Nationality>();

        /// <summary>
        /// Goes through the SearchTerm setter, so clearing also hides the button and restores the
        /// full sorted list.
        /// </summary>
        public ICommand ClearCommand => new MvxExceptionGuardedCommand(() => SearchTerm = string.Empty);
        /// <summary>
        /// The selected item is passed as the command parameter. The callback runs before Close, so
        /// the caller gets the value while this view is still open.
        /// </summary>
        public ICommand NationalitySelectedCommand => new MvxExceptionGuardedCommand<Nationality>(async (nationality) =>
        {
            // The null-conditional call covers a null callback from Prepare; the view still
            // closes.
            this._onSelected?.Invoke(nationality);
            await this.Close();
        });

        /// <summary>
        /// Must run before the view is shown, because only here is the collection first filled. It
        /// adds to the collection without clearing it, and it relies on the collection being empty
        /// at this point.
        /// </summary>
        public override void Prepare(Action<Nationality> parameter)
        {
            base.Prepare(parameter);
            // Stored for NationalitySelectedCommand; nothing else reads it.
            _onSelected = parameter;
            // Fills the full list once, sorted the same way as an empty search, so the first view
            // matches what ClearCommand later restores.
            Nationalities.AddRange(_nationalities.OrderBy(n => n.Name));
        }
    }
}
