/*
 * Email step of the password reminder, and Email is not validated in this class.
 * RequestResetPasswordEmailCommand is built anew on each read by
 * RequestResetPasswordCommandBuilder from the authentication service and this view model.
 * DoneCommand returns to email login with an empty parameter.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using System;
using System.Windows.Input;
using LorviNo.Core.Commands.Authentication;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Authentication;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login
{
	public class RemindPasswordEmailViewModel : BaseApplicationMvxViewModel<string>
	{
		private string _email;
		private readonly IAuthenticationService _service;

		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				SetProperty(ref _email, value);
			}
		}

		public RemindPasswordEmailViewModel(IAuthenticationService service)
        {
            _service = service;
		}

		public ICommand RequestResetPasswordEmailCommand => new RequestResetPasswordCommandBuilder(_service, this).BuildCommand();

		public ICommand DoneCommand => new MvxCommand(async () => await NavigateTo<LoginUsingEmailViewModel, string>(string.Empty));
	}
}
