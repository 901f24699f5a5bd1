/*
 * Shows DatePickerViewModel as one dialog fragment, whether MvvmCross routes it as an activity
 * show or a fragment show, and dismisses it on close. Both show handlers funnel into
 * ShowDialogFragment. That method holds the fragment in _fragment until HandleCloseRequest
 * dismisses it, disposes it and clears the field. A show that arrives while a picker is held is
 * dropped.
 */
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.ViewModels;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Common.Configuration.Presenter;
using LorviNo.Droid.Fragments.Tasks;

namespace LorviNo.Droid.Common.Configuration
{
    public class DatePickerDialogFragmentPresenter : MvxSubpresenter
    {
        /// <summary>
        /// Non-null from a successful show until close. While it is set, every further show request
        /// returns early.
        /// </summary>
        private DatePickerFragment _fragment;
        private object _key = new object();

        public override bool ShouldHandleShowActivityRequest(MvxViewModelRequest request) => request.ViewModelType == typeof(DatePickerViewModel);

        public override bool ShouldHandleShowFragmentRequest(MvxViewModelRequest request) => request.ViewModelType == typeof(DatePickerViewModel);

        public override bool ShouldHandleCloseRequest(IMvxViewModel viewModel) => viewModel is DatePickerViewModel;

        public override void HandleShowFragmentRequest(MvxViewModelRequest request)
        {
            ShowDialogFragment(request);
        }

        public override void HandleShowActivityRequest(MvxViewModelRequest request)
        {
            ShowDialogFragment(request);
        }

        public override void HandleCloseRequest(IMvxViewModel viewModel)
        {
            _fragment.Dismiss();
            _fragment.Dispose();
            // Clearing the field is what lets the next show request build a fresh picker.
            _fragment = null;
        }

        private void ShowDialogFragment(MvxViewModelRequest request)
        {
            lock (_key)
            {
                if (_fragment != null)
                {
                    return;
                }

                if (request.ViewModelType != typeof(DatePickerViewModel))
                {
                    return;
                }

                // The picker attaches to the top activity's support fragment manager. If that
                // activity is not an AppCompatActivity, null is passed to Show.
                var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
                _fragment = new DatePickerFragment();
                var loader = Mvx.IoCProvider.Resolve<MvxViewModelLoader>();
                // Builds the view model from the request through MvvmCross's loader, passing null
                // for the other two arguments.
                var vm = loader.LoadViewModel(request, null, null);
                _fragment.ViewModel = vm as DatePickerViewModel;
                _fragment.Show((currentActivity.Activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportFragmentManager, "Date");
            }
        }
    }
}
