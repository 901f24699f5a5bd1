/*
 * Abstract base for settings screens that show a list of ISettingInfo entries, read from and
 * written to the server by subclasses. Prepare builds the list with InitializeSettingsList and
 * then awaits GetDataFromApi through UpdateSettingsList. Close awaits PostDataToApi before the
 * base close runs. DataLoadingInProgress is true while either call is awaited, so the view can
 * show progress.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Settings;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Settings
{
    public abstract class BaseSettingsInfoViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Local Fields
        protected readonly ISettingsService SettingsService;
        #endregion

        #region Construction

        protected BaseSettingsInfoViewModel(ISettingsService settingsService)
        {
            SettingsService = settingsService;

            SettingsInformations = new MvxObservableCollection<ISettingInfo>();
        }

        #endregion

        #region BindingProperties
        public abstract string Title { get; }
        public abstract string Subtitle { get; }

        private bool _dataLoadingInProgress;
        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        public MvxObservableCollection<ISettingInfo> SettingsInformations { get; }

        #endregion

        #region Commands
        /// <summary>
        /// A new command, bound to this view model, is built on every read of the property.
        /// </summary>
        public IMvxCommand SettingsInformationSelected => new SettingsInformationSelectedCommandBuilder(this).BuildCommand();
        #endregion

        #region State restoration

        /// <summary>
        /// Being async void, the method returns to its caller at the first await, so the base
        /// Prepare has run and the view may appear while data is still loading.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            InitializeSettingsList();

            base.Prepare(parameter);

            await UpdateSettingsList();
        }

        public override async Task<bool> Close()
        {
            DataLoadingInProgress = true;

            // Saving finishes before the base close runs, so the screen stays open while the post
            // is in flight.
            await PostDataToApi();

            DataLoadingInProgress = false;

            return await base.Close();
        }
        #endregion

        #region Private Methods

        protected async Task UpdateSettingsList()
        {
            DataLoadingInProgress = true;

            await GetDataFromApi();

            DataLoadingInProgress = false;
        }

        protected abstract void InitializeSettingsList();

        protected abstract Task GetDataFromApi();

        protected abstract Task PostDataToApi();

        #endregion

        protected readonly List<CancellationTokenSource> CancellationTokenSources = new List<CancellationTokenSource>();
    }
}
