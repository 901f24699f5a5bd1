/*
 * Base for list screens that fetch API models and show them through a bound collection. A subclass
 * supplies GetItems for fetching and GetObservableChangeSet for the projected change stream.
 * BuildAndSetObservable binds that stream into Items on the synchronization context current at the
 * call, and Load calls it once. LoadItems wraps GetItems with a busy flag, success and failure
 * flags and error reporting, and returns an empty list when a fetch is already running or fails.
 * The subscriptions collected in DisposableItems are released in Dispose.
 */
using DynamicData;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.PlatformSpecific;
using LorviNo.Core.Services;

namespace LorviNo.Core.ViewModels.Base {
    public abstract class AbstractBaseListViewModel<TInitParams, TApiDataModel, TListDataModel>
        : BaseApplicationMvxViewModel<TInitParams>, IIncrementalLoading where TInitParams : class {

        /// <summary>
        /// Holds the binding subscriptions; a non-empty list also tells BuildAndSetObservable that
        /// the bindings already exist.
        /// </summary>
        protected readonly IList<IDisposable> DisposableItems = new List<IDisposable>();
        private ReadOnlyObservableCollection<TListDataModel> _items;
        private bool _isDataFetchInProgress;
        private bool _isListLoaded;
        private bool _hasListLoadFailed;
        private ListLoadFailureReason _listLoadingFailureReason;
        private bool _isViewModelLoaded;

        public SourceList<TApiDataModel> ItemsSource { get; } = new SourceList<TApiDataModel>();

        protected int ItemsCount => ItemsSource.Count;

        public ReadOnlyObservableCollection<TListDataModel> Items {
            get => _items;
            protected set => SetProperty(ref _items, value);
        }

        public bool HasListLoadFailed {
            get => _hasListLoadFailed;
            set => SetProperty(ref _hasListLoadFailed, value);
        }

        public ListLoadFailureReason ListloadingFailureReason {
            get => _listLoadingFailureReason;
            set => SetProperty(ref _listLoadingFailureReason, value);
        }

        public bool HasAnyItems => ItemsSource.Count > 0;

        public bool IsListLoaded {
            get => _isListLoaded;
            set => SetProperty(ref _isListLoaded, value);
        }

        public bool IsDataFetchInProgress {
            get => _isDataFetchInProgress;
            protected set {
                SetProperty(ref _isDataFetchInProgress, value);
                RaisePropertyChanged(() => IsDataFetchInProgress);
            }
        }

        public virtual MvxCommand<TApiDataModel> ItemTapped { get; } = new MvxCommand<TApiDataModel>(itemModel => {
            //no behaviour by default
        });

        protected bool IncrementalLoadingEnabled { get; set; } = true;

        /// <summary>
        /// All four conditions must hold, so after a failed first load IsListLoaded stays false and
        /// incremental loading does not start.
        /// </summary>
        public bool ShouldLoadMoreItems => IsListLoaded && HasAnyItems && !IsDataFetchInProgress && IncrementalLoadingEnabled;

        public abstract Task LoadMoreItems();

        /// <summary>
        /// Returns the fetched models but does not add them to ItemsSource, which is left to the
        /// caller. A call made while another fetch is running returns an empty list at once.
        /// </summary>
        protected async Task<IList<TApiDataModel>> LoadItems() {
            if (IsDataFetchInProgress) {
                return new List<TApiDataModel>();
            }

            try {
                IsDataFetchInProgress = true;
                HasListLoadFailed = false;

                var data = await GetItems().ConfigureAwait(false);

                // Materialising inside the try means errors thrown while enumerating are also
                // reported as a load failure.
                var model = data.ToList();

                // Set only on success and never reset here, so one successful load keeps it true.
                IsListLoaded = true; //data list fetched with success

                return model;
            } catch (Exception error) {
                ListloadingFailureReason = error.BuildListLoadFailureReason();
                HasListLoadFailed = true;

                // API-related errors are reported only through the failure flags; any other
                // exception also goes to the exception guard.
                if (!error.IsApiRelatedException()) {
                    ServicesLocation.ExceptionGuard.OnException(error);
                }

                return new List<TApiDataModel>();
            } finally {
                // Cleared on both the success and the failure path, so the next call is not
                // rejected as overlapping.
                IsDataFetchInProgress = false;
            }
        }

        protected abstract Task<IEnumerable<TApiDataModel>> GetItems();

        protected abstract IObservable<IChangeSet<TListDataModel>> GetObservableChangeSet();

        /// <summary>
        /// Returns false without rebuilding when subscriptions already exist; true after building
        /// them.
        /// </summary>
        protected bool BuildAndSetObservable() {
            if (DisposableItems.Count > 0) {
                return false;
            }

            var observable = GetObservableChangeSet()
                .ObserveOn(SynchronizationContext.Current);
            // 25 is the reset threshold given to Bind, and DisposeMany disposes items as they
            // leave the change set.
            DisposableItems.Add(observable
                .Bind(out var shopsBinding, 25)
                .DisposeMany()
                .Subscribe()
            );

            // ItemsCount and HasAnyItems are computed from ItemsSource, so their change
            // notifications are raised here on each count change.
            DisposableItems.Add(ItemsSource.CountChanged
                .ObserveOn(SynchronizationContext.Current)
                .Subscribe(count => {
                    RaisePropertyChanged(() => ItemsCount);
                    RaisePropertyChanged(() => HasAnyItems);
                }));

            Items = shopsBinding;
            return true;
        }

        /// <summary>
        /// Guarded so repeated Load calls build the bindings only once.
        /// </summary>
        public override void Load() {
            if (_isViewModelLoaded) {
                return;
            }

            _isViewModelLoaded = true;
            BuildAndSetObservable();
        }

        /// <summary>
        /// Clearing the list would let BuildAndSetObservable build again, although Load will not
        /// call it again because _isViewModelLoaded stays true.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            foreach (var disposable in DisposableItems) {
                disposable?.Dispose();
            }

            DisposableItems.Clear();
        }

        /// <summary>
        /// Removing from ItemsSource changes its count, which raises HasAnyItems through the
        /// CountChanged subscription.
        /// </summary>
        public void DeleteItem(TApiDataModel item) {
            ItemsSource.Remove(item);
        }
    }
}
