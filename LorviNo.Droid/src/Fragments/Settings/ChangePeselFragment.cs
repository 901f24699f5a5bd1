/*
 * Shows the PESEL entry field in the navigation content with a fade, added to the back stack, and
 * saves the value as soon as it reaches eleven characters.
 */
using Android.Views;
using Android.Text;
using Google.Android.Material.TextField;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
	[MvxFadeInOutFragmentPresentation(
				typeof(MainViewModel),
				Resource.Id.navigation_content, stateChange: FragmentStateChange.Show,
				addToBackStack: true)]
	public class ChangePeselFragment : BaseMvxFragment<ChangePeselViewModel, string>
	{
		[InjectView(Resource.Id.et_pesel)]
		private TextInputEditText _editText;

		protected override int LayoutId => Resource.Layout.fragment_pesel;

		public override void OnResume()
		{
			base.OnResume();

			// Subscribing here and unsubscribing in OnPause keeps the handler attached only while
			// the fragment is resumed, and never twice.
			_editText.AfterTextChanged += _editText_AfterTextChanged;
		}

		public override void OnPause()
		{
			_editText.AfterTextChanged -= _editText_AfterTextChanged;

			base.OnPause();
		}

		protected override void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);

			// AdjustResize lets the window shrink while the keyboard is shown, so the field stays
			// in view.
			Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
		}

		private void _editText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			// Only an exact length of 11 triggers: typing the 11th character saves, a 10-character
			// value does nothing, and a 12-character paste skips the save.
			if (e.Editable.Length() == 11)
			{
				ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));

				ViewModel.SavePeselCommand.Execute(null);
			}
		}
	}
}
