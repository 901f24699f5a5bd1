/*
 * Task command in which the user scans product EANs against an expected list. The constructor
 * pulls the scanner, repository and mail services from the MvvmCross container, and those services
 * are handed to the command builders that the UI binds to. Items live in an observable collection
 * whose changes refresh the "scanned x/y" subtitle. Expanding the command either loads the product
 * database or marks it valid. Collapsing can be held back once so that a required email report is
 * sent first. FindEanData looks up a single EAN in the stored product lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Mail;
using LorviNo.Core.Services.Scanner;
using LorviNo.Database.Models.Tasks;


namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(Data.Models.CommandType.EanList)]
    public class TaskCommandEanList : TaskCommand
    {
        private readonly IEanScannerService _eanScannerService;
        private readonly IProductEansListRepository _productEansListRepository;
        private readonly IReportMailService _reportService;

        private bool _shouldScanExactEans;
        private bool _databaseIsValid;
        private bool _isDatabaseLoading;


        /// <summary>
        /// The three services must be registered in the container before this runs. A null
        /// comparableData becomes an empty list, while additionalParameters can stay null.
        /// </summary>
        public TaskCommandEanList(
            IEnumerable<EanListItem> comparableData,
            IEnumerable<EanListItem> eanListCollection,
            List<EanAdditionalParameter> additionalParameters = null)
        {
            _eanScannerService = Mvx.IoCProvider.Resolve<IEanScannerService>();
            _productEansListRepository = Mvx.IoCProvider.Resolve<IProductEansListRepository>();
            _reportService = Mvx.IoCProvider.Resolve<IReportMailService>();

            OptionType = OptionType.EanList;

            ComparableData = comparableData?.ToList() ?? new List<EanListItem>();

            AdditionalParameters = additionalParameters;

            EanListItemsCollection = new MvxObservableCollection<EanListItem>();

            // Adds, removes and resets refresh the count here. A change to an item's own
            // properties, such as a new ScannedEanText, raises no CollectionChanged and needs an
            // explicit UpdateSubtitle call.
            EanListItemsCollection.CollectionChanged += (sender, args) => { UpdateSubtitle(); };

            DatabaseIsValid = false;
        }

        public void UpdateSubtitle()
        {
            // With 5 items of which 2 have a ScannedEanText, the subtitle reads "<scanned label>
            // 2/5".
            var numberOfFoundedEans = EanListItemsCollection.Count(x => x.IsScanned);
            Subtitle = $"{UserInterface.TaskInfoButton_Scanned} {numberOfFoundedEans}/{EanListItemsCollection.Count}";
        }

        public bool ShouldScanExactEans
        {
            get => _shouldScanExactEans;
            set
            {
                _shouldScanExactEans = value;

                // The list is seeded only when the flag is turned on and the list is empty, so the
                // copy happens once. The same item instances are shared with ComparableData.
                // Turning the flag off does not clear the list.
                if (_shouldScanExactEans && EanListItemsCollection.Any() == false)
                {
                    EanListItemsCollection.AddRange(ComparableData);
                }
            }
        }

        public bool ShouldSendEmailReport { get; set; }

        public bool ShouldSkipScanner { get; set; }

        public MvxObservableCollection<EanListItem> EanListItemsCollection { get; }

        [JsonIgnore]
        public ICommand EanItemSelectedCommand =>
            new EanItemSelectedCommandBuilder(this, _eanScannerService).BuildCommand();

        [JsonIgnore]
        public ICommand EanItemLongClickCommand =>
            new EanItemLongClickCommandBuilder(this).BuildCommand();

        public bool ShouldAddNewProducts { get; set; }

        public bool ScanWithDataBase { get; set; }

        public string ReportEmailDomain { get; set; }

        public string DescriptionLabel { get; set; }

        public bool IsList { get; set; }

        public string SourceDataUrl { get; set; }

        public DateTimeOffset SourceFileLastEditDate { get; set; }

        public List<EanListItem> ComparableData { get; }

        public List<EanAdditionalParameter> AdditionalParameters { get; }

        [JsonIgnore]
        public ICommand GetDatabaseCommand => new GetDatabaseCommandBuilder(this, _productEansListRepository).BuildCommand();

        [JsonIgnore]
        public ICommand ScanEanCommand =>
            new ScanEanOnListCommandBuilder(this, _eanScannerService).BuildCommand();

        [JsonIgnore]
        public ICommand SendReportCommand =>
            new SendReportCommandBuilder(this, _reportService).BuildCommand();

        /// <summary>
        /// Returns true, allowing collapse, when no report is wanted, when it was already sent, or
        /// when the list is not completed yet.
        /// </summary>
        public override bool CanCollapse()
        {
            if (ShouldSendEmailReport == false)
            {
                return true;
            }

            if (EmailSent)
            {
                return true;
            }

            if (IsCompleted == false)
            {
                return true;
            }

            // Completed, report wanted and not yet sent: starts sending and refuses this collapse.
            // Whatever sets EmailSent decides when a later collapse goes through.
            SendReportCommand.Execute(null);

            return false;
        }

        public bool EmailSent { get; set; }

        public bool IsDatabaseLoading
        {
            get => _isDatabaseLoading;
            set
            {
                _isDatabaseLoading = value;
                OnPropertyChanged(nameof(IsDatabaseLoading));
            }
        }

        public bool DatabaseIsValid
        {
            get => _databaseIsValid;
            set
            {
                _databaseIsValid = value;
                OnPropertyChanged(nameof(DatabaseIsValid));
            }
        }

        /// <summary>
        /// Without database scanning there is nothing to load, so the list counts as valid right
        /// away. Otherwise validity is left to the database command.
        /// </summary>
        protected override void OnExpanded()
        {
            if (ScanWithDataBase)
            {
                GetDatabaseCommand.Execute(null);
            }
            else
            {
                DatabaseIsValid = true;
            }
        }

        public EanProductDataDto FindEanData(string ean)
        {
            EanProductDataDto firstFoundProduct = null;

            try
            {
                // The predicate is used for its side effect: for each list it takes the last
                // product with a matching EAN and stores it in firstFoundProduct whenever one
                // exists. The result is the product from the most recent list for which the
                // predicate matched, or null if none matched.
                _productEansListRepository.Find(l => l.ProductDataDtos?.LastOrDefault(p => p.Ean == ean) is var product &&
                                                     product != null && (firstFoundProduct = product) != null);
            }
            catch (Exception)
            {
                // Any failure during the search is swallowed, and whatever was captured before the
                // failure is returned.
                return firstFoundProduct;
            }

            return firstFoundProduct;
        }
    }
}
