/*
 * Autocomplete setting over tax outposts. Typed text goes through Value, which fires a private
 * event; Rx throttles that event to 500 ms of quiet, and CheckInRepo filters a local copy of the
 * outposts into AutoCompleteList on the main thread. Value and SelectedObject are kept in step,
 * and validity rests only on having a selected outpost. The subscription lives until OnDispose.
 */
namespace LorviNo.Core.Models.Settings
{
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading;
    using MvvmCross;
    using MvvmCross.Base;
    using MvvmCross.ViewModels;
    using LorviNo.Core.Services.Files;

    public class TaxSettingAutocomplete : SettingInfo<string>
    {
        private readonly IDisposable DisposableAnswer;
        private IMvxMainThreadAsyncDispatcher _dispatcher;
        private OutpostInfo _selectedObject;
        private string _currentTextHint = "TextHint";
        private string _value = string.Empty;
        public MvxObservableCollection<OutpostInfo> AutoCompleteList { get; } = new MvxObservableCollection<OutpostInfo>();

        public System.Collections.Generic.IList<OutpostInfo> Items { get; }
        public TaxSettingAutocomplete(string title)
        {
            Title = title;
            // Copies the outposts into a new list. The constructor needs this list non-empty,
            // because First throws otherwise.
            Items = new System.Collections.Generic.List<OutpostInfo>(TaxService.Outposts.Value);
            SelectedObject = Items.First();
            Enabled = true;
            // Validity depends only on an outpost being selected, not on the typed text.
            CustomValidation = () => _selectedObject != null;
            _dispatcher = Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();
            // Only the last text in any 500 ms burst reaches CheckInRepo. Throttle emits on its
            // own scheduler, so the callback may run off the UI thread.
            DisposableAnswer = Observable.FromEvent<string>(h => OnTextChanged += h, h => OnTextChanged -= h)    
                .ObserveOn(SynchronizationContext.Current)
                .Throttle(TimeSpan.FromMilliseconds(500))
                .Subscribe(ans =>
                {
                    CheckInRepo(ans);
                });
        }

        private event Action<string> OnTextChanged;

        public OutpostInfo SelectedObject
        {
            get => _selectedObject;
            set
            {
                // Ignores null, so a failed lookup in the Value setter keeps the previous
                // selection; ClearValue writes the field directly to get around this.
                if (value == null)
                {
                    return;
                }

                _selectedObject = value;
                _value = _selectedObject.Name;
                ValidateValue();
            }
        }

        public override void ClearValue()
        {
            _value = "";
            OnPropertyChanged(nameof(Value));
            _selectedObject = null;
            base.ClearValue();
        }

        public string CurrentTextHint
        {
            get => _currentTextHint;
            set
            {
                if (_currentTextHint == value)
                {
                    return;
                }

                _currentTextHint = value;
            }
        }

        public override string Value
        {
            get => _value;
            set
            {
                // Drops empty, unchanged or under-three-character text, so such text neither
                // starts a search nor changes the selection.
                if (string.IsNullOrEmpty(value) || value.Length < 3 || value == _value)                    
                {
                    return;
                }

                ValidateValue();

                // Fires a search only when the text grows by exactly one character or shrinks; for
                // example, "abc" to "abcd" fires, but "abc" to "abcdef" does not.
                if (value.Length - _value.Length == 1 || value.Length < _value.Length)
                    OnTextChanged?.Invoke(value);

                _value = value;
                // Looks for an exact, case-sensitive name match; with no match the SelectedObject
                // setter ignores the null and the old selection stays.
                SelectedObject = Items.FirstOrDefault(i => i.Name.Equals(value));
            }
        }

        private void CheckInRepo(string value)
        {
            // Filters by case-insensitive substring match on the calling thread; only the
            // collection update is dispatched.
            var items = Items.Where(i =>
               i.Name.ToUpperInvariant().Contains(value.ToUpperInvariant())).ToList();
            _dispatcher.ExecuteOnMainThreadAsync(() =>
            {
                AutoCompleteList.Clear();
                AutoCompleteList.AddRange(items);
                OnPropertyChanged(nameof(AutoCompleteList));
            });
        }
        protected override void OnDispose()
        {
            // Disposing the subscription detaches its handler from OnTextChanged.
            DisposableAnswer?.Dispose();
            base.OnDispose();
        }
    }
}
