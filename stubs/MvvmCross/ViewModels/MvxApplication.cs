// Stand-in for MvvmCross (IMvxApplication, MvxApplication, IMvxAppStart, MvxAppStart<TViewModel>):
// the app object the setup initializes and the start that opens the first view model.
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Registers the start that navigates to TViewModel, for apps that have no IMvxAppStart
        /// of their own.
        /// </summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(() => new MvxAppStart<TViewModel>(Mvx.IoCProvider.Resolve<IMvxNavigationService>()));
        }
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);

        Task StartAsync(object hint = null);

        void ResetStart();

        bool IsStarted { get; }
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private int _isStarted;

        public MvxAppStart(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public bool IsStarted => _isStarted != 0;

        public void Start(object hint = null)
        {
            StartAsync(hint).GetAwaiter().GetResult();
        }

        public async Task StartAsync(object hint = null)
        {
            if (System.Threading.Interlocked.Exchange(ref _isStarted, 1) == 1)
            {
                return;
            }

            await _navigationService.Navigate<TViewModel>();
        }

        public void ResetStart()
        {
            _isStarted = 0;
        }
    }
}
