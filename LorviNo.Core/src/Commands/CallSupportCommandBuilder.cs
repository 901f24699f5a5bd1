/*
 * Opens the platform phone dialer with a fixed support number and completes synchronously.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using Xamarin.Essentials;

namespace LorviNo.Core.Commands
{
    public class CallSupportCommandBuilder : AsyncGuardedCommandBuilder
    {
        protected override Task ExecuteCommandAction()
        {
            PhoneDialer.Open("00 000 00 00");
            return Task.FromResult(true);
        }
    }
}
