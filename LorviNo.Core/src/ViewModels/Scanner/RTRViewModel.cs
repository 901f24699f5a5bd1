/*
 * Backs a screen that reads prices, either several fuel prices or a single price, and reports them
 * through the messenger. Prepare builds a list of PetrolPrice entries from the navigation's fuels
 * and keeps the task command and RTR type. Resumed enables the controls according to camera
 * permission. SetFuelResult and SetPriceResult each publish a result message and then close the
 * screen. SendForVerification first posts the images to the commands service and then follows the
 * fuel path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Rtr;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using LorviNo.Core.Messenging.Messages.Main;

namespace LorviNo.Core.ViewModels.Scanner
{
    public class RTRViewModel : BaseApplicationMvxViewModel<RtrViewModelNavigation>
    {
        private readonly IUserDialogs _userDialogs;
        private readonly ICommandsService _commandsService;

        /// <summary>
        /// Holds one entry per fuel passed to Prepare, in the same order; SetFuelResult matches
        /// results to entries by position.
        /// </summary>
        private readonly List<PetrolPrice> _prices;
        private TaskCommandRtr _command;
        private bool _enableControls;

        public RTRType RtrType { get; private set; }

        public RTRViewModel(IUserDialogs userDialogs, ICommandsService commandsService)
        {
            _userDialogs = userDialogs;
            _commandsService = commandsService;

            _prices = new List<PetrolPrice>();
            EnableControls = true;
        }

        /// <summary>
        /// True when the number of scanned values equals the number of expected fuel prices.
        /// </summary>
        public bool IsScannedQuantityRight(int scannedCount)
        {
            return _prices.Count == scannedCount;
        }

        public bool EnableControls
        {
            get => _enableControls;
            set => SetProperty(ref _enableControls, value);
        }

        public override async void Resumed()
        {
            base.Resumed();

            // The check sets the controls from the current status, and the request result then
            // replaces it. Controls stay enabled only if every requested permission comes back
            // Granted.
            var cameraPermission = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            EnableControls = cameraPermission == PermissionStatus.Granted;

            var status = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
            EnableControls = status.Values.All(p => p == PermissionStatus.Granted);
        }

        public async Task SetFuelResult(List<float> results, File data)
        {
            var dictionary = new Dictionary<PetrolPrice, float>();

            // True when fewer results arrived than prices were expected; in that case every entry
            // is renamed generically below. Example: 3 fuels and 2 results give true.
            var prices = _prices.Count > results.Count;

            foreach (var price in _prices)
            {
                // Position of the entry in _prices, used to pick the matching result.
                var index = _prices.IndexOf(price);
                // Entries past the end of results get 0; with 3 fuels and 2 results, the third
                // price becomes 0.
                var value = index > results.Count - 1 ? 0 : results.ElementAt(index);
                price.Price = value;
                // The original name and type are copied into the Backup fields before any
                // renaming.
                price.Item.BackupName = price.Item.FuelName;
                price.Item.BackupType = price.Item.FuelType;

                if (prices)
                {
                    // The label uses the one-based position, so index 0 gets "#1" after the
                    // localized price label.
                    price.Item.FuelName = $"{UserInterface.Rtr_Price} #{index+1}";
                    price.Item.FuelType = Networking.Models.Responses.Tasks.Command.FuelType.OtherFuel;
                }

                // Removing first lets a key that compares equal to an earlier one be replaced, so
                // Add does not throw on a duplicate.
                if (dictionary.ContainsKey(price))
                {
                    dictionary.Remove(price);
                }

                dictionary.Add(price, value);
            }

            var result = new RtrFuelResultModel
            {
                Prices = dictionary,
                ImageFile = data
            };

            // Publishes the result, then closes; subscribers get the values before the close is
            // awaited.
            ServicesLocation.Messenger.Publish(new RtrValuesReadMessage(this, result));

            await Close();
        }

        public async Task SetPriceResult(
            float price,
            File data
        )
        {
            var result = new RtrPriceResultModel
            {
                Price = price,
                ImageFile = data
            };

            ServicesLocation.Messenger.Publish(new RtrPriceReadMessage(this, result));

            await Close();
        }

        /// <summary>
        /// Controls are disabled while the verification request is awaited and re-enabled
        /// afterwards; the request's result is not read. This relies on _command having been set by
        /// Prepare.
        /// </summary>
        public async void SendForVerification(IList<File> images, List<float> results)
        {
            EnableControls = false;

            var model = new VerifyRtrModel
            {
                Images = images,
                TaskId = _command.TaskId,
                CommandId = _command.CommandId,
                LocationId = _command.LocationId,
                Latitude = CurrentLocation.Latitude,
                Longitude = CurrentLocation.Longitude,
                Orientation = "horizontal",
            };

            await _commandsService.VerifyRtr(model);

            EnableControls = true;

            // Marks the command as sent before the fuel results are published.
            _command.IsSentToAnalyze = true;

            // Passes only the first image, or null when the list is empty, as the result file.
            // SetFuelResult publishes the result and then closes this screen.
            await SetFuelResult(results, images.FirstOrDefault());
        }

        public override void Prepare(RtrViewModelNavigation navigation)
        {
            // Calls the parameterless base Prepare; the navigation object is stored by this
            // override instead.
            base.Prepare();

            // Cleared so that a repeated Prepare does not keep fuels from an earlier navigation.
            _prices.Clear();

            // With no fuels the list stays empty, so IsScannedQuantityRight is true only for a
            // count of zero.
            if (navigation.Fuels is not null)
            {
                _prices.AddRange(navigation.Fuels.Select(item => new PetrolPrice
                {
                    Item = item,
                    Price = 0
                }));
            }

            _command = navigation.Command;
            RtrType = navigation.RtrType;
        }
    }
}
