/*
 * Edits the user's tax data as a list of setting rows held in SettingsInformations. The rows are
 * built in the constructor and placed in display order by InitializeSettingsList. Saved values are
 * read through the settings service in GetDataFromApi and sent back by PostDataToApi through
 * CreateApiModel. Choosing the contract radio adds the employment-status rows, and choosing the
 * invoice radio swaps them for an invoice help link. The disability checkbox adds or removes a
 * disability-level row. A change to the PESEL row refreshes the read-only birth date row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using DynamicData;
using MvvmCross.Binding.Extensions;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Services.Settings;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Core.ViewModels.Settings
{
    public class TaxSettingsInfoViewModel : BaseSettingsInfoViewModel
    {
        /// <summary>
        /// Used here only to show the invoice help alert.
        /// </summary>
        private readonly IUserDialogs _userDialogs;

        /// <summary>
        /// The disability-level row. The checkbox callbacks and ContractTypeChanged add it to
        /// SettingsInformations and remove it again.
        /// </summary>
        private readonly DisabledSettingInfo _disabledSettingInfo;
        private readonly DateSettingInfo _birthDateSettingInfo;
        private readonly PeselNumberSettingInfo _peselNumberSettingInfo;
        private readonly LinkSettingInfo _invoiceLinkSettingInfo;
        /// <summary>
        /// Holds a separator, seven employment-sentence radios and the disability checkbox, filled
        /// by CreateContractAgreementSettings. The order of the RadioSettingInfo items here maps to
        /// EmploymentType in both directions.
        /// </summary>
        private readonly IList<ISettingInfo> _employmentStatusSettings;
        private readonly BoolSettingInfo _disabledCheckbox;
        private readonly TextSettingInfo _nameSetting;
        private readonly TextSettingInfo _secondNameSetting;
        private readonly TextSettingInfo _lastNameSetting;
        private readonly CountrySettingInfo _nationalitySettings;
        private readonly BoolSettingInfo _residenceSetting;
        private readonly IdSettingInfo _idTypeSetting;
        private readonly TextSettingInfo _idNumberSetting;
        private readonly TaxSettingInfo _taxOfficeSetting;
        private readonly InsuranceSettingInfo _insuranceOfficeSetting;
        private readonly RadioSettingInfo _contractRadioButtonSetting;
        private readonly RadioSettingInfo _invoiceRadioButtonSetting;
        /// <summary>
        /// The citizenship name from the last fetch. It lets LoadCountryList select the right
        /// country when the countries arrive after the data.
        /// </summary>
        private string _savedCitizenship;

        public TaxSettingsInfoViewModel(IUserDialogs userDialogs, ISettingsService settingsService) : base(settingsService)
        {
            _userDialogs = userDialogs;

            // Disabled because its value comes from the PESEL row through InsuranceNumberChanged,
            // not from user input.
            _birthDateSettingInfo = new DateSettingInfo(Resources.UserInterface.TaxData_Hint_BirthDate, DateTime.Now)
            {
                Enabled = false
            };
            _nameSetting = new TextSettingInfo(Resources.UserInterface.TaxData_Hint_Name, 1, 30);
            _secondNameSetting = new TextSettingInfo(Resources.UserInterface.TaxData_Hint_SecondName, 0, 30);
            _lastNameSetting = new TextSettingInfo(Resources.UserInterface.TaxData_Hint_Surname, 1, 50);
            _nationalitySettings = new CountrySettingInfo()
            {
                Title = Resources.UserInterface.TaxData_Hint_Nationality
            };
            _residenceSetting = new BoolSettingInfo(Resources.UserInterface.TaxData_Hint_ResidenceArea, false);
            // Every PESEL change runs InsuranceNumberChanged, which updates the birth date row.
            _peselNumberSettingInfo = new PeselNumberSettingInfo(Resources.UserInterface.TaxData_Hint_Pesel)
            {
                CustomValueChanged = InsuranceNumberChanged,
                ImeOptions = ImeOptions.Done
            };
            _invoiceLinkSettingInfo = new LinkSettingInfo(InvoiceLinkAction, Resources.UserInterface.LegalSettings_HowToInvoice);

            _idTypeSetting = new IdSettingInfo(Resources.UserInterface.TaxData_Hint_IdDocumentType);
            _idNumberSetting = new TextSettingInfo(Resources.UserInterface.TaxData_Id_IdNumber, 0, 20)
            {
                ImeOptions = ImeOptions.Done
            };
            _taxOfficeSetting = new TaxSettingInfo(Resources.UserInterface.TaxData_Hint_TaxOffice);
            _insuranceOfficeSetting = new InsuranceSettingInfo(Resources.UserInterface.TaxData_Hint_SocialInsurenceOffice);
            // The contract and invoice radios share this id. The employment-status radios get a
            // different id from a second Guid.NewGuid call.
            var radioOptionsId = Guid.NewGuid();
            // Each radio reports its new state to ContractTypeChanged together with the option it
            // stands for.
            _contractRadioButtonSetting = new RadioSettingInfo(Resources.UserInterface.TaxData_Contract, radioOptionsId, SettingsInformations)
            {
                CustomValueChanged = b => ContractTypeChanged(Contract.Agreement, b)
            };
            _invoiceRadioButtonSetting = new RadioSettingInfo(Resources.UserInterface.TaxData_Invoice, radioOptionsId, SettingsInformations)
            {
                CustomValueChanged = b => ContractTypeChanged(Contract.Company, b)
            };
            _employmentStatusSettings = new List<ISettingInfo>();
            _disabledSettingInfo = new DisabledSettingInfo(Resources.UserInterface.LegalSettings_DisabilityLevel);
            // The first callback adds the disability-level row and the second removes it.
            _disabledCheckbox = new BoolSettingInfo(Resources.UserInterface.LegalSettings_Sentence_8, false,
                () =>
                {
                    SettingsInformations.Add(_disabledSettingInfo);
                },
                () => SettingsInformations.Remove(_disabledSettingInfo));

            // This has to run after _disabledCheckbox is created, because the checkbox is added to
            // the employment-status list; running it earlier would add null.
            CreateContractAgreementSettings();
            // The load is not awaited, so the constructor returns before the countries are
            // present.
            LoadCountryList();
        }

        /// <summary>
        /// This is async void, so the constructor does not wait for it. Countries arrive later, and
        /// a GetDataFromApi that finishes first finds no matching citizenship, so the saved
        /// citizenship is selected here once the countries arrive. On failure the list stays as it was.
        /// </summary>
        private async void LoadCountryList()
        {
            var countriesResponse = await SettingsService.GetCountries();
            if (countriesResponse.IsSuccess)
            {
                // Clearing before AddRange replaces the old list instead of appending duplicates.
                _nationalitySettings.Items.Clear();
                _nationalitySettings.Items.AddRange(countriesResponse.Results.Select(c =>
                        new CountryInfo() {Id = c.Id, Name = c.FullName, CountryCode = c.CountryCode})
                    .ToList());
                // If the saved name is, say, a country missing from the list, the first country is
                // selected instead. An empty list leaves null.
                _nationalitySettings.SelectedItem = _nationalitySettings.Items.FirstOrDefault(c => c.Name == _savedCitizenship)
                                                    ?? _nationalitySettings.Items.FirstOrDefault();
            }
        }

        public override string Title => Resources.UserInterface.Settings_Title_TaxData;

        public override string Subtitle => Resources.UserInterface.Settings_Text_EditTaxData;

        /// <summary>
        /// Clearing first keeps repeated calls from duplicating rows. The add order is the display
        /// order. The employment rows, invoice link and disability row are not added here;
        /// ContractTypeChanged and the checkbox add them.
        /// </summary>
        protected override void InitializeSettingsList()
        {
            SettingsInformations.Clear();
            SettingsInformations.Add(_nameSetting);
            SettingsInformations.Add(_secondNameSetting);
            SettingsInformations.Add(_lastNameSetting);
            SettingsInformations.Add(_nationalitySettings);
            SettingsInformations.Add(_residenceSetting);
            SettingsInformations.Add(_peselNumberSettingInfo);
            SettingsInformations.Add(_birthDateSettingInfo);
            SettingsInformations.Add(_idTypeSetting);
            SettingsInformations.Add(_idNumberSetting);
            SettingsInformations.Add(_taxOfficeSetting);
            SettingsInformations.Add(_insuranceOfficeSetting);
            SettingsInformations.Add(new GroupSeparatorSettingInfo(Resources.UserInterface.TaxData_SelectAgreementType));
            SettingsInformations.Add(_contractRadioButtonSetting);
            SettingsInformations.Add(_invoiceRadioButtonSetting);
        }

        protected override async System.Threading.Tasks.Task GetDataFromApi()
        {
            // The source is registered in CancellationTokenSources while the request runs and
            // removed after it. On a failed response the rows keep their current values.
            var taskCancellationSource = new System.Threading.CancellationTokenSource();
            CancellationTokenSources.Add(taskCancellationSource);

            var response = await SettingsService.GetTaxOfficeSettings(taskCancellationSource.Token);
            if (response.IsSuccess)
            {
                UpdatePresentationModel(response.Results);
            }

            CancellationTokenSources.Remove(taskCancellationSource);
        }

        /// <summary>
        /// On failure the joined error messages are shown as a long error toast. On success nothing
        /// further happens here.
        /// </summary>
        protected override async System.Threading.Tasks.Task PostDataToApi()
        {
            var taxOfficeApiModel = CreateApiModel();
            var updateResults = await SettingsService.UpdateTaxOfficeSettings(taxOfficeApiModel);
            if (!updateResults.IsSuccess)
            {
                Services.ServicesLocation.Messenger.Publish(new Messenging.Messages.Base.ToastMvxMessage(this,
                    updateResults.FormattedErrorMessages, Messenging.Messages.Base.ToastMvxMessage.ToastStyle.Error,
                    Messenging.Messages.Base.ToastDuration.Long, false, false));
            }
        }

        /// <summary>
        /// Maps the current row values into the request model. Unselected pickers give null codes
        /// and citizenship. The birth date comes from the PESEL row, not from the disabled date
        /// row.
        /// </summary>
        private TaxOfficeApiModel CreateApiModel()
        {
            TaxOfficeApiModel taxOfficeApiModel = new TaxOfficeApiModel();

            taxOfficeApiModel.FirstName = _nameSetting.Value;
            taxOfficeApiModel.SecondName = _secondNameSetting.Value;
            taxOfficeApiModel.LastName = _lastNameSetting.Value;
            taxOfficeApiModel.Citizenship = _nationalitySettings.SelectedItem?.Name;
            taxOfficeApiModel.IsPolishResident = _residenceSetting.Value;

            taxOfficeApiModel.Pesel = _peselNumberSettingInfo.Value;
            taxOfficeApiModel.DateOfBirth = _peselNumberSettingInfo.BirthDate;

            taxOfficeApiModel.DocumentType = _idTypeSetting.SelectedItem?.Key;
            taxOfficeApiModel.DocumentCode = _idNumberSetting.Value;
            taxOfficeApiModel.OfficeCode = _taxOfficeSetting.SelectedItem?.Id;
            taxOfficeApiModel.NfzCode = _insuranceOfficeSetting.SelectedItem?.Id;
            taxOfficeApiModel.SettlementType = GetSettlementType();

            // Employment status is sent only for the contract option. Its value is the index of
            // the first checked radio among the RadioSettingInfo items. For example, if the third
            // such radio is checked, the position is 2 and EmploymentStatus becomes
            // (EmploymentType)2. A negative position leaves the status unset.
            if (_contractRadioButtonSetting.Value == true)
            {
                var radioOptions = _employmentStatusSettings.OfType<RadioSettingInfo>();
                var selectedRadioOption = radioOptions.FirstOrDefault(r => r.Value);
                var position = radioOptions.GetPosition(selectedRadioOption);
                if (position >= 0)
                {
                    taxOfficeApiModel.EmploymentStatus = (EmploymentType) position;
                }
            }

            taxOfficeApiModel.IsHandicapped = _disabledCheckbox.Value;
            // The level is sent only while the checkbox is ticked. It is the index of the selected
            // item in the level list; a negative index leaves HandicapLevel unset.
            if (_disabledCheckbox.Value)
            {
                var handicapPosition = _disabledSettingInfo.Items.GetPosition(_disabledSettingInfo.SelectedItem);
                if (handicapPosition >= 0)
                {
                    taxOfficeApiModel.HandicapLevel = (HandicapType) handicapPosition;
                }
            }

            return taxOfficeApiModel;
        }

        /// <summary>
        /// The contract option is checked first, so it wins if both radios read true. Neither
        /// checked gives null.
        /// </summary>
        private ContractType? GetSettlementType()
        {
            if (_contractRadioButtonSetting.Value == true)
            {
                return ContractType.Agreement;
            }

            if (_invoiceRadioButtonSetting.Value == true)
            {
                return ContractType.Company;
            }

            return null;
        }

        /// <summary>
        /// Null data leaves every row unchanged. Lookups that find no match set the selection to
        /// null.
        /// </summary>
        private void UpdatePresentationModel(TaxOfficeApiModel data)
        {
            if (data == null)
            {
                return;
            }
            
            _nameSetting.Value = data.FirstName;
            _secondNameSetting.Value = data.SecondName;
            _lastNameSetting.Value = data.LastName;

            // The name is stored before the lookup, because the country list may still be empty
            // here. LoadCountryList reselects it later.
            _savedCitizenship = data.Citizenship;
            var countryInformation = _nationalitySettings.Items.FirstOrDefault(n => n.Name == data.Citizenship);
            _nationalitySettings.SelectedItem = countryInformation;
            _residenceSetting.Value = data.IsPolishResident;

            _peselNumberSettingInfo.Value = data.Pesel;

            var idInformation = _idTypeSetting.Items.FirstOrDefault(d => d.Key == data.DocumentType);
            _idTypeSetting.SelectedItem = idInformation;
            _idNumberSetting.Value = data.DocumentCode;

            var taxOffice = _taxOfficeSetting.Items.FirstOrDefault(d => d.Id == data.OfficeCode);
            _taxOfficeSetting.SelectedItem = taxOffice;
            var insuranceOffice = _insuranceOfficeSetting.Items.FirstOrDefault(d => d.Id == data.NfzCode);
            _insuranceOfficeSetting.SelectedItem = insuranceOffice;

            // Each radio is set to whether the saved settlement type matches it, so a null type
            // unchecks both.
            _contractRadioButtonSetting.Value = data.SettlementType == ContractType.Agreement;
            _invoiceRadioButtonSetting.Value = data.SettlementType == ContractType.Company;

            // This is the reverse of CreateApiModel: status value n checks the n-th
            // RadioSettingInfo, counted from zero.
            if (data.EmploymentStatus.HasValue)
            {
                var employmentStatusItem =
                    _employmentStatusSettings.OfType<RadioSettingInfo>().ElementAt((int) data.EmploymentStatus.Value);
                employmentStatusItem.Value = true;
            }

            _disabledCheckbox.Value = data.IsHandicapped;
            // Unlike CreateApiModel, which uses the list position, this matches the level by an Id
            // equal to its number as text. For example, level 2 selects the item whose Id is "2".
            if (data.HandicapLevel.HasValue)
            {
                var disabledSettingInformation = _disabledSettingInfo.Items.FirstOrDefault(d => d.Id == ((int) data.HandicapLevel.Value).ToString());
                _disabledSettingInfo.SelectedItem = disabledSettingInformation;
            }
        }

        /// <summary>
        /// The order of the radios added here fixes the EmploymentType mapping. All of them share
        /// one fresh group id, and the checkbox goes last so it appears after the sentences.
        /// </summary>
        private void CreateContractAgreementSettings()
        {
            var radioOptionsId = Guid.NewGuid();
            _employmentStatusSettings.Add(new GroupSeparatorSettingInfo(Resources.UserInterface.LegalSettings_SelectOneSentenceAboutYou));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_1, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_2, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_3, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_4, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_5, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_6, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(new RadioSettingInfo(Resources.UserInterface.LegalSettings_Sentence_7, radioOptionsId, SettingsInformations));
            _employmentStatusSettings.Add(_disabledCheckbox);
        }

        /// <summary>
        /// Only the option that becomes selected acts. Deselection does nothing, because selecting
        /// the other option does the swap.
        /// </summary>
        private void ContractTypeChanged(Contract contract, bool selected)
        {
            switch (contract)
            {
                case Contract.Agreement:
                {
                    if (selected)
                    {
                        // Adds every employment row, including the checkbox. The level row comes
                        // back only if the box is already ticked.
                        SettingsInformations.AddRange(_employmentStatusSettings);
                        SettingsInformations.Remove(_invoiceLinkSettingInfo);
                        if (_disabledCheckbox.Value)
                        {
                            SettingsInformations.Add(_disabledSettingInfo);
                        }
                    }

                    break;
                }
                case Contract.Company:
                {
                    if (selected)
                    {
                        // Removes the employment rows and any level row, then shows the invoice
                        // help link instead.
                        SettingsInformations.RemoveItems(_employmentStatusSettings);
                        if (SettingsInformations.Contains(_disabledSettingInfo))
                        {
                            SettingsInformations.Remove(_disabledSettingInfo);
                        }
                        SettingsInformations.Add(_invoiceLinkSettingInfo);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Shows an alert with the write-an-email text as the message and the how-to-invoice text
        /// as the title.
        /// </summary>
        private async void InvoiceLinkAction()
        {
            await _userDialogs.AlertAsync(Resources.UserInterface.LegalSettings_WriteAnEmail, Resources.UserInterface.LegalSettings_HowToInvoice);
        }

        /// <summary>
        /// The argument is not used; the date is read from the PESEL row. A null birth date clears
        /// the row, and any other date is formatted with the row's DateFormat.
        /// </summary>
        private void InsuranceNumberChanged(string obj)
        {
            if (_peselNumberSettingInfo.BirthDate == null)
            {
                _birthDateSettingInfo.Value = null;
                return;
            }

            _birthDateSettingInfo.Value = _peselNumberSettingInfo.BirthDate.HasValue ? _peselNumberSettingInfo.BirthDate.Value.ToString(_birthDateSettingInfo.DateFormat) : null;
        }
    }
}
