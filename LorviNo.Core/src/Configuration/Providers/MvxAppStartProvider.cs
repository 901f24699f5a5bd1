/*
 * Starts the application flow once per IsStarted flag. A lock guards the check-and-set, then the
 * navigation service is resolved and handed to StartApplication.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorviNo.Core.Configuration.Providers
{
    internal class MvxAppStartProvider : IMvxAppStart
    {
        private readonly object _lock = new object();

        public void Start(object hint = null)
        {
            // The returned task is not awaited, so Start returns before navigation finishes.
            StartAsync();
        }

        public async Task StartAsync(object hint = null)
        {
            // The flag is set inside the lock so two concurrent calls cannot both proceed. The
            // await comes after the lock because a lock body cannot contain an await.
            lock (_lock)
            {
                if (IsStarted)
                {
                    return;
                }

                IsStarted = true;
            }

            var mvxNavigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            await new StartApplication().Start(mvxNavigationService);
        }

        public void ResetStart()
        {
        }
        
        public bool IsStarted { get; set; }
    }
}
