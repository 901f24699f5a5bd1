/*
 * Collects the identifier for the first login step and moves on to password entry. InstanceConfig
 * chooses between login-name mode and email mode, which switches the texts shown and the validity
 * rule that the Email setter applies on each change. DoneCommand reads that stored validity: in
 * email mode an invalid address shows an error sidebar, and otherwise the value is passed to
 * TypeInPasswordViewModel.
 */
using MvvmCross.Commands;
using System;
using System.Text.RegularExpressions;
using System.Windows.Input;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.Models.Responses.Authentication;

namespace LorviNo.Core.ViewModels.Login
{
	public class LoginUsingEmailViewModel : BaseApplicationMvxViewModel<string>
	{
		private IUtilitiesService _utilitiesService;
		private bool _isEmailValid;
		private string _email;
		public bool ResetPasswordEnabled => InstanceConfig.Current.ResetPasswordEnabled;
		public bool BackButtonEnabled => InstanceConfig.Current.StartScreenEnabled;
		private bool _isLoginByLogin => InstanceConfig.Current.IsLoginByLogin;
		public string TitleText => _isLoginByLogin ? UserInterface.LoginLogin_Title : UserInterface.LoginEmail_Title;
		public string SubtitleText => _isLoginByLogin ? UserInterface.LoginLogin_Subtitle : UserInterface.LoginEmail_Subtitle;
		public string HinText => _isLoginByLogin ? UserInterface.LoginLogin_Hint : UserInterface.LoginEmail_Hint;

		public LoginUsingEmailViewModel(IUtilitiesService utilitiesService)
		{
			_utilitiesService = utilitiesService;
		}

		public ICommand RemindPasswordEmailCommand => new MvxCommand(async () => await NavigateTo<RemindPasswordEmailViewModel, string>(string.Empty));

		public ICommand DoneCommand => new MvxCommand(async () =>
		{
			// Login-name mode never stops here. IsEmailValid starts false and is recomputed only
			// when Email changes, so in email mode an untouched field also gives the error.
			if (!_isLoginByLogin && !IsEmailValid)
			{
				_utilitiesService.HideKeyboard();
				ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData()
				{
					Title = UserInterface.ErrorOccured, Message = UserInterface.Email_Address_Not_Valid, Duration = 4000, SidebarType = Data.DataStructures.SidebarType.Error
				}));
			}
			else await NavigateTo<TypeInPasswordViewModel, string>(Email);
		});

		public bool IsEmailValid
		{
			get
			{
				return _isEmailValid;
			}
			set
			{
				SetProperty(ref _isEmailValid, value);
			}
		}

		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				if (SetProperty(ref _email, value))
					IsEmailValid = _isLoginByLogin ? !string.IsNullOrEmpty(value): IsValid(value);
			}
		}

		public bool IsValid(string email)
		{
			Regex regex =
				new Regex(
					@"^([\w\.\-\+]+)@([\w\-]+)((\.(\w){2,})+)$");
			Match match = regex.Match(email);
			return match.Success;
		}
	}
}
