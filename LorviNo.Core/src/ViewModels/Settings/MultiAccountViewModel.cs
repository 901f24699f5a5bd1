/*
 * Lists the signed-in accounts and switches between them. Resumed rebuilds SignedAccounts from the
 * stored users, adding the current authorization if it is missing and marking IsCurrent by user
 * id. Choosing an account makes it current, swaps the IsCurrent flags and saves them when more
 * than one user is stored, hands the authorization to the networking settings, then opens the main
 * screen.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Authorization;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;
using TTNetworkingSettings = LorviNo.Networking.Helpers.Settings;

namespace LorviNo.Core.ViewModels.Settings
{
    public class MultiAccountViewModel : BaseApplicationMvxViewModel<string>
    {
        public MvxObservableCollection<object> SignedAccounts { get; }

        public MvxCommand<AuthorizationData> AccountChoosedCommand
        {
            get
            {
                // A new guarded command is built on every read of the property.
                return new MvxExceptionGuardedCommand<AuthorizationData>(async data =>
                {
                    if (data.IsCurrent)
                        return;
                    LorviNoSettings.CurrentAuthorization = data;
                    if (LorviNoSettings.SignedUsers.Count > 1)
                    {
                        var currentUser = LorviNoSettings.SignedUsers.FirstOrDefault(u => u.IsCurrent);
                        // ReferenceEquals finds the exact instance chosen. That works because
                        // SignedAccounts is filled from SignedUsers in Resumed.
                        var selectedUser = LorviNoSettings.SignedUsers.FirstOrDefault(u => ReferenceEquals(u, data));
                        currentUser.IsCurrent = false;
                        selectedUser.IsCurrent = true;
                        LorviNoSettings.SaveUsers();
                    }
                    // The authorization is set both in memory and in secure storage before
                    // navigating, so the main screen starts under the chosen account.
                    TTNetworkingSettings.Authorization = data.ToNetworkingModel();
                    await TTNetworkingSettings.SetSecureAuth(data.ToNetworkingModel());

                    await NavigateTo<MainViewModel, string>(string.Empty);
                });
            }
        }

        public MvxCommand AddAccountCommand
        {
            get
            {
                return new MvxExceptionGuardedCommand(async () =>
                {
                    // The simple start screen is checked first, so it wins when both flags are
                    // set. With neither flag set, email login opens.
                    if (InstanceConfig.Current.SimpleStartScreenEnabled)
                    {
                        await NavigateTo<SimpleStartScreenViewModel, string>(string.Empty);
                        return;
                    }

                    if (InstanceConfig.Current.StartScreenEnabled)
                    {
                        await NavigateTo<StartScreenViewModel, string>(string.Empty);
                        return;
                    }

                    await NavigateTo<LoginUsingEmailViewModel, string>(string.Empty);
                });
            }
        }

        public MultiAccountViewModel()
        {
            SignedAccounts = new MvxObservableCollection<object>();
        }

        public override void Resumed()
        {
            base.Resumed();
            SignedAccounts.Clear();
            if (!LorviNoSettings.SignedUsers.Contains(LorviNoSettings.CurrentAuthorization))
                LorviNoSettings.AddUser(LorviNoSettings.CurrentAuthorization);
            var users = LorviNoSettings.SignedUsers;
            foreach (var user in users)
                user.IsCurrent = user.User.Id == LorviNoSettings.CurrentAuthorization.User.Id;
            SignedAccounts.AddRange(users);
        }
    }
}
