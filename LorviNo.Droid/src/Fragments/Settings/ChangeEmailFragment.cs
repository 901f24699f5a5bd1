/*
 * Lets the user edit an email address. Its layout is shown in the main content frame, and it takes
 * navigation data of type ChangeEmailNavigationData.
 */
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class ChangeEmailFragment : BaseMvxFragment<ChangeEmailViewModel, ChangeEmailNavigationData>
    {
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.editText)] private TextInputEditText _editText;
        private DoneActionListener _listener;
        protected override int LayoutId => Resource.Layout.fragment_edit_user_information_email;

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // The listener wraps the injected edit text, so this must run after the base inflation
            // has set _editText.
            _listener = new DoneActionListener(_editText);

            var set = this.CreateBindingSet<ChangeEmailFragment, ChangeEmailViewModel>();
            // The binding connects the listener's DoneAction to the view model's DoneCommand, so
            // the command is triggered from the edit text's done action.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }
    }
}
