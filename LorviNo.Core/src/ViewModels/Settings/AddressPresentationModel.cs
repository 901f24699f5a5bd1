/*
 * Backs one address field, a string setting, with server-side autocomplete for a single
 * territorial unit level. Text reaching the Value setter raises a private event, which Rx
 * throttles to 150 ms. CheckInRepo then asks the addresses repository for matches and refills
 * AutoCompleteList on the main thread. The entry is valid only after a suggestion is chosen
 * through SelectedObject or a value is supplied through Initialize; deleting or changing the text
 * and ClearValue drop that choice. SetModel writes text into whichever property of the injected
 * RequestModel is tagged with this field's unit type, both for lookups and for accepted choices.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using Splat;
using LorviNo.Core.Services.Addresses;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models;
using Xamarin.Essentials;
using Response = LorviNo.Networking.Models.Responses.Response;

namespace LorviNo.Core.ViewModels.Settings
{
    public class AddressPresentationModel : Models.Settings.SettingInfo<string>
    {
        readonly IAddressesRepository _addressRepository;
        IDisposable DisposableAnswer;
        private event Action<string> OnTextChanged;
        private TerytRequestModel RequestModel { get; }

        public ObservableCollection<PresentationModelTeryt> AutoCompleteList { get; } =
            new ObservableCollection<PresentationModelTeryt>();

        /// <summary>
        /// Replaced on every lookup after the previous source is cancelled, so only the newest
        /// request holds a live token.
        /// </summary>
        CancellationTokenSource _apiCancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Null means no suggestion is chosen; CustomValidation reads it, so null makes the entry
        /// invalid.
        /// </summary>
        PresentationModelTeryt _selectedObject;

        readonly TeritorialUnitType _teritorialUnitType;
        string _currentTextHint = "TextHint";

        public AddressPresentationModel(IAddressesRepository addressRepository,
             TerytRequestModel requestModel, TeritorialUnitType teritorialUnit, string _title, bool enabled = false)
        {
            RequestModel = requestModel;
            _addressRepository = addressRepository;
            _teritorialUnitType = teritorialUnit;
            Title = _title;
            Enabled = enabled;
            OnPropertyChanged(nameof(AutoCompleteList));

            CustomValidation = () => _selectedObject != null;

            // Throttle emits only after 150 ms with no new event and drops the earlier texts, so
            // "W", "Wa" and "War" typed quickly give one lookup for "War". The subscription is
            // kept so OnDispose can detach it.
            DisposableAnswer = Observable.FromEvent<string>(h => OnTextChanged += h, h => OnTextChanged -= h)
                .Throttle(TimeSpan.FromMilliseconds(150))
                .Subscribe(ans => CheckInRepo(ans));

        }

        public string CurrentTextHint
        {
            get => _currentTextHint;
            set
            {
                if (_currentTextHint == value)
                    return;

                _currentTextHint = value;
            }
        }

        string _value = "";


        public override void ClearValue()
        {
            _value = "";
            OnPropertyChanged("Value");

            _selectedObject = null;
            OnPropertyChanged("ValueIsValid");

            base.ClearValue();
        }

        public override void Initialize(string value)
        {
            _value = value;

            // A pre-filled value counts as an already chosen suggestion, so the field starts
            // enabled and valid, and the request model already holds the value.
            _selectedObject = new PresentationModelTeryt() { Name = value } ;
            OnPropertyChanged("Value");

            Enabled = true;
            SetModel(_teritorialUnitType, _value);
            ValidateValue();
            OnPropertyChanged("ValueIsValid");

            base.Initialize(value);
        }

        public override string Value
        {
            get => _value;
            set
            {
                // Deleting characters drops the chosen suggestion at once, even when the shorter
                // text is rejected by the next check.
                if (value != null && _value != null && value.Length < _value.Length)
                {
                    _selectedObject = null;
                    ValidateValue();
                    OnPropertyChanged("ValueIsValid");
                }

                // Text that is null, empty, under three characters or unchanged stops here, so no
                // lookup runs and _value keeps its earlier text.
                if (string.IsNullOrEmpty(value) || value.Length < 3 || value == _value)
                    return;

                _selectedObject = null;
                ValidateValue();

                // A lookup fires only for one appended character or a deletion. Going from "War"
                // to "Wars" queries, while pasting "Warsaw" over "War" (three more characters)
                // only stores the text.
                if (value.Length - _value.Length == 1 || value.Length < _value.Length)
                    OnTextChanged?.Invoke(value);

                _value = value;
            }
        }

        public PresentationModelTeryt SelectedObject
        {
            get => _selectedObject;
            set
            {
                if (value == null)
                    return;

                _selectedObject = value;
                // The chosen name replaces the typed text, and it reaches the request model only
                // when ValidateValue succeeds.
                _value = _selectedObject.Name;

                if (ValidateValue())
                    SetModel(_teritorialUnitType, _value);

                OnPropertyChanged("ValueIsValid");
            }
        }

        public async Task CheckInRepo(string value)
        {
            // Cancelling first signals the earlier request, which holds the old token, before the
            // new one starts.
            _apiCancellationTokenSource.Cancel();
            _apiCancellationTokenSource = new CancellationTokenSource();

            RequestModel.RequestFor = _teritorialUnitType;
            // The partial text becomes the search term for this unit level in the request model.
            SetModel(_teritorialUnitType,value);

            var items = await _addressRepository.GetAddresses(RequestModel, _apiCancellationTokenSource.Token);

            if (items.IsSuccess)
                MainThread.BeginInvokeOnMainThread(() =>
                    {
                        AutoCompleteList.Clear();

                        AutoCompleteList.AddRange(items.Results);

                        OnPropertyChanged(nameof(AutoCompleteList));
                    }
                );
        }

        private void SetModel(TeritorialUnitType type,string value)
        {
            PropertyInfo[] properties = RequestModel.GetType().GetProperties(); ;
            foreach (PropertyInfo item in properties)
            {
                // Only the first public property whose TypeOfTeritorialAttribute matches is
                // written, and it must accept a string. With no match, nothing changes.
                if (Attribute.GetCustomAttribute(item, typeof(TypeOfTeritorialAttribute)) is TypeOfTeritorialAttribute att && att.typeOfTeritorialUnit == type)
                {
                    item.SetValue(RequestModel, value);
                    return;
                }
            }
        }

        protected override void OnDispose()
        {
            // Disposing the subscription removes its handler from OnTextChanged, so later typing
            // starts no lookups.
            DisposableAnswer?.Dispose();
            base.OnDispose();

        }
    }
}
