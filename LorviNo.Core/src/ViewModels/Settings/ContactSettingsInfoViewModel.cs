/*
 * Builds a contact-data settings screen for three addresses (registered, residence and
 * correspondence), each a fixed list of nine rows: five lookup rows followed by four text rows.
 * The constructor builds the three row lists and two switches once. InitializeSettingsList shows
 * only the registered rows and the two switches; turning a switch off inserts its address rows
 * right after it, and turning it on removes them. GetDataFromApi loads the voivodeship list before
 * any address, because loading and saving both translate between voivodeship id and name through
 * that list. Rows are filled and read back by matching each row's Title, and Close asks for
 * confirmation while any shown row is invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.ViewModels;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Addresses;
using LorviNo.Core.Services.Settings;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.ViewModels.Settings
{
    public class ContactSettingsInfoViewModel : BaseSettingsInfoViewModel
    {
        private readonly IAddressesRepository _addressRepository;
        private readonly IUserDialogs _userDialogs;
        private readonly IList<ISettingInfo> _registeredAddress;
        private readonly IList<ISettingInfo> _residenceAddress;
        private readonly IList<ISettingInfo> _correspondenceAddress;
        private readonly BoolSettingInfo _correspondenceAddressSwitch;
        private readonly BoolSettingInfo _residenceAddressSwitch;
        /// <summary>
        /// Empty until GetDataFromApi succeeds. While it is empty, an id-to-name lookup gives null
        /// and a name-to-id lookup gives the default id.
        /// </summary>
        private List<Voivodeship> Voivodeships = new List<Voivodeship>();
        /// <summary>
        /// Each address gets its own request model, shared by the five lookup rows of that address.
        /// </summary>
        private readonly TerytRequestModel requestModelRegisteredAddress = new TerytRequestModel();
        private readonly TerytRequestModel requestModelCurrentAddress = new TerytRequestModel();
        private readonly TerytRequestModel requestModelCorrespondenceAddress = new TerytRequestModel();
        /// <summary>
        /// Passed as the country when fetching voivodeships, and written as Country on every
        /// Address built for posting.
        /// </summary>
        private const int PolandId = 1;
        private readonly VoivoidshipSettingInfo _voivodeshipsSettingsInfo;

        public ContactSettingsInfoViewModel(
            ISettingsService settingsService,
            IAddressesRepository addressRepository,
            IUserDialogs userDialogs) : base(settingsService)
        {
            _addressRepository = addressRepository;
            _userDialogs = userDialogs;

            // The switches are created before the row lists. Their handlers read the
            // _correspondenceAddress and _residenceAddress fields only when they run, by which
            // time the constructor has assigned them.
            _correspondenceAddressSwitch = CreateCorrespondenceAddressSwitch();
            _residenceAddressSwitch = CreateResidenceAddressSwitch();

            _registeredAddress = CreateAddressDataFormCollection(requestModelRegisteredAddress);
            _residenceAddress = CreateAddressDataFormCollection(requestModelCurrentAddress);
            _correspondenceAddress = CreateAddressDataFormCollection(requestModelCorrespondenceAddress);
        }

        public override string Title => UserInterface.Settings_Title_ContactData;

        public override string Subtitle => UserInterface.Settings_Text_EditAddress;

        /// <summary>
        /// The residence and correspondence rows are not added here. They enter the list only
        /// through ReplaceAddress, right after their switch.
        /// </summary>
        protected override async void InitializeSettingsList()
        {
            SettingsInformations.Clear();
            SettingsInformations.Add(new GroupSeparatorSettingInfo(UserInterface.ContactData_RegisterAddress));
            SettingsInformations.AddRange(_registeredAddress);
            SettingsInformations.Add(new GroupSeparatorSettingInfo(UserInterface.ContactData_LivingAddress));
            SettingsInformations.Add(_residenceAddressSwitch);
            SettingsInformations.Add(new GroupSeparatorSettingInfo(UserInterface.ContactData_CorrespondenceAddress));
            SettingsInformations.Add(_correspondenceAddressSwitch);
        }

        protected override async Task GetDataFromApi()
        {
            // The same token is passed to the three address calls. The source is taken out of
            // CancellationTokenSources only at the end of the full path.
            var taskCancellationSource = new CancellationTokenSource();
            CancellationTokenSources.Add(taskCancellationSource);
            // If the voivodeship call fails, nothing is filled, so no id-to-name mapping is
            // attempted against an empty list.
            var response = await SettingsService.GetVoivodeships(PolandId);
            if (response.IsSuccess)
            {
                Voivodeships = response.Results;
            }
            else
            {
                return;
            }

            var RegisteredAddress = await SettingsService.GetRegisteredAddress(taskCancellationSource.Token);
            // Any failure stops here, so the code below reads Results only after a success.
            if (!RegisteredAddress.IsSuccess)
            {
                return;
            }

            // The address and both "same" flags come from this one response.
            UpdateViewWithApiModel(_registeredAddress, RegisteredAddress.Results.Address);

            // These flags drive the switches, whose CustomValueChanged handlers call
            // ReplaceAddress to show or hide the other two addresses.
            _correspondenceAddressSwitch.Value = RegisteredAddress.Results.CorrespondenceAddressSame;
            _residenceAddressSwitch.Value = RegisteredAddress.Results.CurrentAddressSame;

            var CurrentAddress = await SettingsService.GetCurrentAddress(taskCancellationSource.Token);
            // UpdateViewWithApiModel returns early on a null Address, so an empty result leaves
            // these rows unchanged.
            UpdateViewWithApiModel(_residenceAddress, CurrentAddress.Results);

            var CorrespondenceAddress = await SettingsService.GetCorrespondenceAddress(taskCancellationSource.Token);
            UpdateViewWithApiModel(_correspondenceAddress, CorrespondenceAddress.Results);
            CancellationTokenSources.Remove(taskCancellationSource);
        }

        /// <summary>
        /// Checks only rows currently in SettingsInformations, so the rows of a hidden address are
        /// not counted. It returns true at the first invalid row, and false for an empty list.
        /// </summary>
        private bool IsDataNotValid()
        {
            foreach (var item in SettingsInformations)
            {
                if (!item.ValueIsValid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// All three models are built even when only the registered one is posted. The registered
        /// address goes first and carries both flags; the other two are posted only when their
        /// switch is false.
        /// </summary>
        protected override async Task PostDataToApi()
        {
            var registeredApiModel = CreateApiModelFromView(_registeredAddress);
            var currentApiModel = CreateApiModelFromView(_residenceAddress);
            var correspondenceApiModel = CreateApiModelFromView(_correspondenceAddress);
            await SettingsService.PostRegisteredAddress(new RegisteredAddress
            {
                Address = registeredApiModel,
                CorrespondenceAddressSame = _correspondenceAddressSwitch.Value,
                CurrentAddressSame = _residenceAddressSwitch.Value,
            });
            if (!_correspondenceAddressSwitch.Value)
            {
                await SettingsService.PostCorrespondenceAddress(correspondenceApiModel);
            }

            if (!_residenceAddressSwitch.Value)
            {
                await SettingsService.PostCurrentAddress(currentApiModel);
            }
        }

        /// <summary>
        /// Rows are matched by comparing Title with the localized label strings, and only
        /// SettingInfo&lt;string&gt; rows are considered. Street, commune, county, city and
        /// voivodeship rows get Initialize, while the other four get Value directly.
        /// </summary>
        private void UpdateViewWithApiModel(IEnumerable<ISettingInfo> viewModel, Address apiModel)
        {
            if (apiModel == null)
            {
                return;
            }

            foreach (var item in viewModel.OfType<SettingInfo<string>>())
            {
                if (item.Title == UserInterface.ContactData_Address_Street)
                {
                    item.Initialize(apiModel.Street);
                }

                if (item.Title == UserInterface.ContactData_Address_HomeNumber)
                {
                    item.Value = apiModel.HouseNumber;
                }

                if (item.Title == UserInterface.ContactData_Address_DoorNumber)
                {
                    item.Value = apiModel.ApartmentNumber;
                }

                if (item.Title == UserInterface.ContactData_Address_Post)
                {
                    item.Value = apiModel.Post;
                }

                if (item.Title == UserInterface.ContactData_Address_PostalCode)
                {
                    item.Value = apiModel.PostalCode;
                }

                if (item.Title == UserInterface.ContactData_Address_Commune)
                {
                    item.Initialize(apiModel.Commune);
                }

                if (item.Title == UserInterface.ContactData_Address_County)
                {
                    item.Initialize(apiModel.County);
                }

                if (item.Title == UserInterface.ContactData_Address_City)
                {
                    item.Initialize(apiModel.City);
                }

                if (item.Title == UserInterface.ContactData_Address_Voivodeship)
                {
                    // Translates the stored id into a name. For example, apiModel.Voivodeship 3
                    // picks the Name of the entry with Id 3. An unknown id or an empty list passes
                    // null to Initialize.
                    var voivodeship = Voivodeships.Where(x => x.Id == apiModel.Voivodeship).Select(y => y.Name)
                        .FirstOrDefault();
                    item.Initialize(voivodeship);
                }
            }
        }

        /// <summary>
        /// Handler for a lookup row changing validity. A valid row enables only the next row. An
        /// invalid row clears every later row of its own address and disables the later lookup
        /// rows of that address.
        /// </summary>
        private void EnableDisableField(object e, string title)
        {
            if (!(e is ISettingInfo item))
            {
                return;
            }

            // If the sender is not in the list, such as a hidden address row, the index is -1, so
            // a valid sender enables row 0.
            var itemIndex = SettingsInformations.IndexOf(item);
            if (item.ValueIsValid)
            {
                // The row enabled is the next one in the whole displayed list, not within the
                // address list. After the street row, that is the home number row.
                if (itemIndex + 1 < SettingsInformations.Count)
                {
                    SettingsInformations[itemIndex + 1].Enabled = true;
                }
            }
            else
            {
                // A sender in the last displayed row has nothing after it to clear.
                if (itemIndex + 1 >= SettingsInformations.Count)
                {
                    return;
                }

                // Finds the address list that owns the sender, so clearing stays within that one
                // address.
                var address = new[] { _registeredAddress, _residenceAddress, _correspondenceAddress }
                    .FirstOrDefault(x => x != null && x.Contains(item));
                if (address == null)
                {
                    return;
                }

                // Example: if the commune row (index 1) becomes invalid, the county, city and
                // street rows are disabled and cleared, and the home number, door number, postal
                // code and post rows are cleared.
                for (var i = address.IndexOf(item) + 1; i < address.Count; i++)
                {
                    if (address[i] is AddressPresentationModel)
                    {
                        address[i].Enabled = false;
                    }

                    address[i].ClearValue();
                }
            }
        }

        /// <summary>
        /// Mirrors UpdateViewWithApiModel. Row values are read back by Title into a new Address,
        /// and fields with no matching row keep their defaults.
        /// </summary>
        private Address CreateApiModelFromView(IEnumerable<ISettingInfo> address)
        {
            var apiModel = new Address();
            foreach (var settingInfo in address.OfType<SettingInfo<string>>())
            {
                if (settingInfo.Title == UserInterface.ContactData_Address_Street)
                {
                    apiModel.Street = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_HomeNumber)
                {
                    apiModel.HouseNumber = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_DoorNumber)
                {
                    apiModel.ApartmentNumber = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_Post)
                {
                    apiModel.Post = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_PostalCode)
                {
                    apiModel.PostalCode = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_Commune)
                {
                    apiModel.Commune = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_County)
                {
                    apiModel.County = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_City)
                {
                    apiModel.City = settingInfo.Value;
                }

                if (settingInfo.Title == UserInterface.ContactData_Address_Voivodeship)
                {
                    // The name is matched case-insensitively with invariant culture. No match, or
                    // an empty list, yields the default id.
                    var voivodeshipId = Voivodeships.Where(x =>
                            x.Name.Equals(settingInfo.Value, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Id)
                        .FirstOrDefault();
                    apiModel.Voivodeship = voivodeshipId;
                }
            }

            apiModel.Country = PolandId;
            return apiModel;
        }

        /// <summary>
        /// A new config is built on every read. The ?. leaves AndroidStyleId null when Resolve
        /// returns null.
        /// </summary>
        private ConfirmConfig Config => new ConfirmConfig
        {
            AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>()?.TaskInProgressConfirmDialogStyle
            ,
            OkText = UserInterface.Yes
            ,
            CancelText = UserInterface.No
            ,
        };

        /// <summary>
        /// While any shown row is invalid, the user is asked to confirm. A yes closes through
        /// NavigationService, and the method returns false on either answer. Only valid data
        /// reaches base.Close.
        /// </summary>
        public override async Task<bool> Close()
        {
            if (IsDataNotValid())
            {
                if (await _userDialogs.ConfirmAsync(Config))
                {
                    await NavigationService.Close(this);
                }

                return false;
            }

            return await base.Close();
        }

        private BoolSettingInfo CreateCorrespondenceAddressSwitch()
        {
            // Value is assigned before CustomValueChanged in the initializer, so this first
            // assignment happens before the handler is attached. A true start matches the
            // residence and correspondence rows being hidden at first.
            var correspondenceAddressSwitch =
                new BoolSettingInfo(UserInterface.ContactData_Address_TheSameCheckbox, false)
                {
                    Value = true,
                    CustomValueChanged = delegate(bool b) { ReplaceAddress(b, _correspondenceAddressSwitch, _correspondenceAddress); }
                    ,
                }
                ;
            return correspondenceAddressSwitch;
        }

        private BoolSettingInfo CreateResidenceAddressSwitch()
        {
            var _addressLivingLocationSwitch =
                new BoolSettingInfo(UserInterface.ContactData_Address_TheSameCheckbox, false)
                {
                    Value = true,
                    CustomValueChanged = delegate(bool b) { ReplaceAddress(b, _residenceAddressSwitch, _residenceAddress); }
                }
                ;
            return _addressLivingLocationSwitch;
        }

        private void ReplaceAddress(
            bool value,
            BoolSettingInfo underInfo,
            IList<ISettingInfo> items)
        {
            // The position is computed once, before any change. Rows are inserted in order from
            // there, so the address appears directly under its switch. If the switch is not in the
            // list, IndexOf gives -1 and insertion starts at 0.
            var addressSwitchIndex = SettingsInformations.IndexOf(underInfo) + 1;
            if (value)
            {
                foreach (ISettingInfo item in items)
                {
                    SettingsInformations.Remove(item);
                }
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    SettingsInformations.Insert(addressSwitchIndex + i, items[i]);
                }
            }
        }

        /// <summary>
        /// Row order matters: EnableDisableField enables by position and clears everything after an
        /// invalid row. Lookup rows run voivodeship, commune, county, city, street, then the four
        /// text rows follow. Every lookup row reports validity changes to EnableDisableField.
        /// </summary>
        private MvxObservableCollection<ISettingInfo> CreateAddressDataFormCollection(TerytRequestModel model)
        {
            var result = new MvxObservableCollection<ISettingInfo>();

            var presentationModel = new AddressPresentationModel(_addressRepository,
                    model,
                    TeritorialUnitType.Voivodeship,
                    UserInterface.ContactData_Address_Voivodeship,
                    true);
            presentationModel.OnValidStateIsChange += EnableDisableField;

            result.Add(presentationModel);

            presentationModel = new AddressPresentationModel(_addressRepository,
                model,
                TeritorialUnitType.Commune,
                UserInterface.ContactData_Address_Commune,
                false);
            presentationModel.OnValidStateIsChange += EnableDisableField;

            result.Add(presentationModel);

            presentationModel = new AddressPresentationModel(_addressRepository,
                model,
                TeritorialUnitType.County,
                UserInterface.ContactData_Address_County,
                false);
            presentationModel.OnValidStateIsChange += EnableDisableField;

            result.Add(presentationModel);

            presentationModel = new AddressPresentationModel(_addressRepository,
                model,
                TeritorialUnitType.City,
                UserInterface.ContactData_Address_City,
                false);
            presentationModel.OnValidStateIsChange += EnableDisableField;

            result.Add(presentationModel);

            presentationModel = new AddressPresentationModel(_addressRepository,
                model,
                TeritorialUnitType.Street,
                UserInterface.ContactData_Address_Street,
                false);
            presentationModel.OnValidStateIsChange += EnableDisableField;

            result.Add(presentationModel);

            result.Add(new TextSettingInfo(UserInterface.ContactData_Address_HomeNumber, 1, 10));

            result.Add(new TextSettingInfo(UserInterface.ContactData_Address_DoorNumber, 0, 10));
            result.Add(new TextSettingInfo(UserInterface.ContactData_Address_PostalCode, 5, 16));
            result.Add(new TextSettingInfo(UserInterface.ContactData_Address_Post, 0, 40));

            return result;
        }
    }
}
