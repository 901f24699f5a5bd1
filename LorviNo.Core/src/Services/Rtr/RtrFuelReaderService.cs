/*
 * Opens the RTR scanner screen and waits for it to report either a price reading or a list of fuel
 * values. Each public method requests camera and storage permissions, returning null if either is
 * refused. It then subscribes to its matching messenger message, creates a completion source,
 * navigates to RTRViewModel and awaits that source. A private handler completes the pending source
 * when the message arrives; the method then clears the source and disposes the subscription token.
 */
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Rtr;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Scanner;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Services.Rtr
{

    public class RtrFuelReaderService : IRtrReaderService
    {
        private readonly IMvxNavigationService _mvxNavigationService;
        /// <summary>
        /// The token is kept in a field because the MvvmCross messenger drops a subscription once
        /// its token is collected. Both methods write to this one field.
        /// </summary>
        private MvxSubscriptionToken _token;
        private TaskCompletionSource<RtrFuelResultModel> _rtrValuesObtainedTaskCompletionSource;
        private TaskCompletionSource<RtrPriceResultModel> _rtrPriceObtainedTaskCompletionSource;
        public RtrFuelReaderService(IMvxNavigationService mvxNavigationService)
        {
            this._mvxNavigationService = mvxNavigationService;
        }
        public async Task<RtrPriceResultModel> GetRtrPriceReadValues(RTRType rtrType, TaskCommandRtr command)
        {
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] != PermissionStatus.Granted)
            {
                return null;
            }

            if (permissions[Permission.Storage] != PermissionStatus.Granted)
            {
                return null;
            }

            var rtrViewModelNavigation = new RtrViewModelNavigation
            {
                Fuels = null,
                Command = command,
                RtrType = rtrType
            };

            // The subscription and the source are both in place before navigation, so a result
            // published by the screen has a source to complete.
            _token = ServicesLocation.Messenger.Subscribe<RtrPriceReadMessage>(PriceDeliveryAction);
            _rtrPriceObtainedTaskCompletionSource = new TaskCompletionSource<RtrPriceResultModel>();
            await _mvxNavigationService.Navigate<RTRViewModel, RtrViewModelNavigation>(rtrViewModelNavigation);
            var rtrPriceResultModel = await _rtrPriceObtainedTaskCompletionSource.Task;
            _rtrPriceObtainedTaskCompletionSource = null;
            // Disposing the token ends the subscription, so later price messages no longer reach
            // the handler.
            _token.Dispose();
            return rtrPriceResultModel;
        }

        private void PriceDeliveryAction(RtrPriceReadMessage obj)
        {
            // The null check drops a message that arrives when no price read is pending.
            // TrySetResult keeps only the first result if the message is sent more than once.
            _rtrPriceObtainedTaskCompletionSource?.TrySetResult(obj.Result);
        }

        public async Task<RtrFuelResultModel> GetRtrReadValues(List<FuelItem> gasolines, TaskCommandRtr command)
        {
            var permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] != PermissionStatus.Granted)
            {
                return null;
            }

            if (permissions[Permission.Storage] != PermissionStatus.Granted)
            {
                return null;
            }

            var rtrViewModelNavigation = new RtrViewModelNavigation
            {
                Fuels = gasolines,
                Command = command,
                RtrType = RTRType.NONE
            };

            _token = ServicesLocation.Messenger.Subscribe<RtrValuesReadMessage>(ValuesListDeliveryAction);
            _rtrValuesObtainedTaskCompletionSource = new TaskCompletionSource<RtrFuelResultModel>();
            await _mvxNavigationService.Navigate<RTRViewModel, RtrViewModelNavigation>(rtrViewModelNavigation);
            var rtrFuelResultModel = await _rtrValuesObtainedTaskCompletionSource.Task;
            _rtrValuesObtainedTaskCompletionSource = null;
            _token.Dispose();
            return rtrFuelResultModel;
        }

        private void ValuesListDeliveryAction(RtrValuesReadMessage obj)
        {
            // Mirrors the price handler: a message is ignored when no value read is pending, and
            // repeats after the first are dropped.
            _rtrValuesObtainedTaskCompletionSource?.TrySetResult(obj.Result);
        }

    }
}
