/*
 * Lets the user pick one of five fixed languages and tracks the pick in five flags the view binds
 * to. Prepare sets these flags from the saved language setting, or from the current culture when
 * no setting is saved. Each language command first passes its Language to the shared selection
 * command, then sets its own flag and clears the other four. The selection command is given a
 * callback that raises change notification for all properties. SaveCommand then navigates on: to
 * the Corona instruction screen when Prepare received a non-empty parameter, and to the main
 * screen otherwise.
 */
using System.Globalization;
using System.Windows.Input;
using Acr.UserDialogs;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Commands.Wallet;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Core.ViewModels.Wallet
{
	public class ChangeLanguageViewModel : BaseApplicationMvxViewModel<string>
	{
		private readonly IUserDialogs _userDialogs;
		/// <summary>
		/// Keeps the navigation parameter from Prepare. Any non-empty value sends SaveCommand to
		/// CoronaInstructionViewModel.
		/// </summary>
		private string _moveToPush;
		private bool _backClose;
		/// <summary>
		/// Prepare compares these codes against the culture name in both hyphen and underscore
		/// form, so changing a code also changes which flag starts selected.
		/// </summary>
		private readonly Language _polishLanguage = new Language { Name = "Polish", FlagUrl = string.Empty, LanguageCode = "pl-PL" };
		private readonly Language _englishLanguage = new Language { Name = "English", FlagUrl = string.Empty, LanguageCode = "en-GB" };
		private readonly Language _ukrainianLanguage = new Language { Name = "Ukrainian", FlagUrl = string.Empty, LanguageCode = "uk-UA" };
		private readonly Language _russianLanguage = new Language { Name = "Russian", FlagUrl = string.Empty, LanguageCode = "ru-RU" };
		private readonly Language _vietnameseLanguage = new Language { Name = "Vietnamese", FlagUrl = string.Empty, LanguageCode = "vi-VN" };

		public ChangeLanguageViewModel(IUserDialogs userDialogs)
		{
			_userDialogs = userDialogs;
		}

		private bool _isPolishSelected;
		public bool IsPolishSelected
		{
			get => _isPolishSelected;
			set => SetProperty(ref _isPolishSelected, value);
		}

		private bool _isEnglishSelected;
		public bool IsEnglishSelected
		{
			get => _isEnglishSelected;
			set => SetProperty(ref _isEnglishSelected, value);
		}

		private bool _isUkrainianSelected;
		public bool IsUkrainianSelected
		{
			get => _isUkrainianSelected;
			set => SetProperty(ref _isUkrainianSelected, value);
		}

		private bool _isRussianSelected;
		public bool IsRussianSelected
		{
			get => _isRussianSelected;
			set => SetProperty(ref _isRussianSelected, value);
		}

		private bool _isVietnameseSelected;
		public bool IsVietnameseSelected
		{
			get => _isVietnameseSelected;
			set => SetProperty(ref _isVietnameseSelected, value);
		}

		public string Title => UserInterface.Corona_LanguageSetting;
		public string ButtonText => UserInterface.Corona_Next;

		/// <summary>
		/// A new command is built on each read, so every language command builds its own instance
		/// when it runs.
		/// </summary>
		public ICommand SelectLanguageCommand =>
			new ChangeLanguageCommandBuilder(_userDialogs, () => RaiseAllPropertiesChanged()).BuildCommand();

		/// <summary>
		/// Runs the selection with the Polish entry first, then sets the flags so that exactly one
		/// is true afterwards. The four other language commands follow the same pattern with their
		/// own entry and flag.
		/// </summary>
		public ICommand PolishCommand =>
			new MvxExceptionGuardedCommand(() =>
			{
				SelectLanguageCommand.Execute(_polishLanguage);
				IsPolishSelected = true;
				IsEnglishSelected = false;
				IsUkrainianSelected = false;
				IsRussianSelected = false;
				IsVietnameseSelected = false;
			});

		public ICommand EnglishCommand =>
			new MvxExceptionGuardedCommand(() =>
			{
				SelectLanguageCommand.Execute(_englishLanguage);
				IsPolishSelected = false;
				IsEnglishSelected = true;
				IsUkrainianSelected = false;
				IsRussianSelected = false;
				IsVietnameseSelected = false;
			});

		public ICommand UkrainianCommand =>
			new MvxExceptionGuardedCommand(() =>
			{	
				SelectLanguageCommand.Execute(_ukrainianLanguage);
				IsPolishSelected = false;
				IsEnglishSelected = false;
				IsUkrainianSelected = true;
				IsRussianSelected = false;
				IsVietnameseSelected = false;
			});

		public ICommand RussianCommand =>
			new MvxExceptionGuardedCommand(() =>
			{
				SelectLanguageCommand.Execute(_russianLanguage);
				IsPolishSelected = false;
				IsEnglishSelected = false;
				IsUkrainianSelected = false;
				IsRussianSelected = true;
				IsVietnameseSelected = false;
			});

		public ICommand VietnameseCommand =>
			new MvxExceptionGuardedCommand(() =>
			{
				SelectLanguageCommand.Execute(_vietnameseLanguage);
				IsPolishSelected = false;
				IsEnglishSelected = false;
				IsUkrainianSelected = false;
				IsRussianSelected = false;
				IsVietnameseSelected = true;
			});

		public bool BackClose => _backClose;

		public override void Prepare(string parameter)
		{
			base.Prepare(parameter);
			_moveToPush = parameter;
			// True only for the exact parameter "backClose"; the value is exposed through
			// BackClose.
			_backClose = parameter == "backClose";
			// A saved language setting, when present, takes priority over the current culture
			// name.
			var currentCulture = CultureInfo.CurrentCulture.Name;
			Data.Models.Language language = LorviNoSettings.Language;
			if (language != null)
			{
				currentCulture = language.LanguageCode;
			}
			// Example: the culture "pl-PL" or a saved code "pl_PL" both select Polish. A value
			// such as "pl" or "en-US" matches none of the five codes, so every flag stays false.
			IsPolishSelected = _polishLanguage.LanguageCode == currentCulture || _polishLanguage.LanguageCode.Replace("-", "_") == currentCulture;
			IsEnglishSelected = _englishLanguage.LanguageCode == currentCulture || _englishLanguage.LanguageCode.Replace("-", "_") == currentCulture;
			IsUkrainianSelected = _ukrainianLanguage.LanguageCode == currentCulture || _ukrainianLanguage.LanguageCode.Replace("-", "_") == currentCulture;
			IsRussianSelected = _russianLanguage.LanguageCode == currentCulture || _russianLanguage.LanguageCode.Replace("-", "_") == currentCulture;
			IsVietnameseSelected = _vietnameseLanguage.LanguageCode == currentCulture || _vietnameseLanguage.LanguageCode.Replace("-", "_") == currentCulture;
		}

		public ICommand SaveCommand => new MvxExceptionGuardedCommand(async () =>
		{
			// Only null or empty counts as no parameter. "backClose" is non-empty, so it also
			// leads to the Corona instruction screen.
			if (!string.IsNullOrEmpty(_moveToPush))
				await NavigateTo<CoronaInstructionViewModel, string>(string.Empty);
			else
				await NavigateTo<MainViewModel, string>(string.Empty);
		});
	}
}
