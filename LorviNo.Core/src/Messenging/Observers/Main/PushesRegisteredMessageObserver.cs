/*
 * Registers the device id from each PushesRegisteredMessage with the push API, sending the
 * platform vendor as an int. A failed response or an exception leads to a five-second wait and a
 * republish of the same message. This observer then handles it again, so attempts repeat until one
 * succeeds.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Configuration;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Services;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class PushesRegisteredMessageObserver : MvxMessageObserver<PushesRegisteredMessage>
    {
        private readonly IRestService _restService;
        private readonly IPlatformInfo _platformInfo;

        public PushesRegisteredMessageObserver(IRestService restService, IPlatformInfo platformInfo) : base(false)
        {
            _restService = restService;
            _platformInfo = platformInfo;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Exceptions from registration are caught
        /// inside the method.
        /// </summary>
        protected override async void OnMessageArrived(PushesRegisteredMessage messageToHandle)
        {
            try
            {
                var response = await _restService.Execute<IPushApi>(api => api.RegisterDevice(new DeviceInfo()
                {
                    DeviceId = messageToHandle.Id,
                    Vendor = (int)_platformInfo.Vendor
                }));

                if (response.IsSuccess)
                    return;
            }
            catch (Exception)
            {
            }

            // The delay is 5000 ms. After it, republishing the same instance retries the
            // registration with the same device id.
            await Task.Delay(5000);
            ServicesLocation.Messenger.Publish(messageToHandle);
        }
    }
}
