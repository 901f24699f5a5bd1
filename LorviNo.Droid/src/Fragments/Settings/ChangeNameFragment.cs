/*
 * Lets the user edit their name in the main content frame and uses string navigation data.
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
    public class ChangeNameFragment : BaseMvxFragment<ChangeNameViewModel, string>
    {
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.editText)] private TextInputEditText _editText;
        private DoneActionListener _listener;
        protected override int LayoutId => Resource.Layout.fragment_edit_user_information_name;

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // Wraps the injected edit text, so it relies on base inflation having already assigned
            // _editText.
            _listener = new DoneActionListener(_editText);

            var set = this.CreateBindingSet<ChangeNameFragment, ChangeNameViewModel>();
            // The listener's DoneAction is bound to DoneCommand, so completing input in the field
            // runs the view model's save logic.
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }
    }
}
