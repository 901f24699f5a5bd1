/*
 * Shows the user profile screen and adapts it to the instance configuration. When advanced profile
 * settings exist, each field's visibility and editability come from that settings bag; otherwise
 * one profile-edit flag enables editing and a separate flag shows _payPalView. Tapping the gender
 * button, when profile editing is enabled, cross-fades it to a male/female chooser and dims the
 * other fields to half opacity. Choosing a gender runs the matching view model command, swaps back
 * and restores full opacity.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Configuration;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
	[MvxFadeInOutFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.navigation_content, stateChange: FragmentStateChange.Show,
		addToBackStack: true)]
	public class UserProfileFragment : BaseMvxFragment<UserProfileViewModel, string>
	{
		[InjectView(Resource.Id.chooseFemaleButton)]
		private RelativeLayout _chooseFemaleVIew;
		[InjectView(Resource.Id.chooseMaleButton)]
		private RelativeLayout _chooseMaleVIew;

		[InjectView(Resource.Id.text_data_name)]
		private TextView _editName;

		[InjectView(Resource.Id.main_buttonEmail)]
		private ProfileSettingsButton _emailView;

		[InjectView(Resource.Id.ivFBIcon)]
		private ImageView _fbIcon;
		[InjectView(Resource.Id.tvFB)]
		private TextView _fbLabel;
		[InjectView(Resource.Id.main_buttonGender)]
		private ProfileSettingsButton _genderButton;
		[InjectView(Resource.Id.genderChoosingView)]
		private LinearLayout _genderChoosingView;
		/// <summary>
		/// Injected from the same view id as _genderButton, so both fields refer to one view.
		/// </summary>
		[InjectView(Resource.Id.main_buttonGender)]
		private ProfileSettingsButton _genderView;

		[InjectView(Resource.Id.main_buttonPassword)]
		private ProfileSettingsButton _passwordView;

		[InjectView(Resource.Id.main_buttonPayPalEmail)]
		private ProfileSettingsButton _payPalView;

		[InjectView(Resource.Id.main_buttonPhone)]
		private ProfileSettingsButton _phoneView;

		[InjectView(Resource.Id.pb_main_small_progressbar)]
		private ProgressBar _progressBar;

		[InjectView(Resource.Id.layout_root)]
		private RelativeLayout _root;

		[InjectView(Resource.Id.main_layoutNameEditData)]
		private RelativeLayout _topLayout;

		protected override int LayoutId => Resource.Layout.fragment_profile;

		protected override void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);

			_progressBar.SetupIndeterminate(new Color(ContextCompat.GetColor(Context, Resource.Color.gray_text)));

			// The chooser starts hidden, so the screen opens showing the gender button.
			_genderChoosingView.Visibility = ViewStates.Gone;

			_genderView.Click += (sender, e) =>
			{
				// Opening the chooser depends only on ProfileEditEnabled, not on the bag's
				// GenderEditable flag.
				if (InstanceConfig.Current.ProfileEditEnabled)
					CrossfadeIn();
			};

			_chooseMaleVIew.Click += (sender, e) =>
			{
				// The fragment is passed as the command parameter, and the chooser closes right
				// after.
				ViewModel.SetGenderAsMaleCommand.Execute(this);
				CrossfadeOut();
			};

			_chooseFemaleVIew.Click += (sender, e) =>
			{
				ViewModel.SetGenderAsFemaleCommand.Execute(this);
				CrossfadeOut();
			};

			if (InstanceConfig.Current.HasAdvancedProfileViewSettings)
			{
				// A non-editable name is made Invisible rather than Gone, so it keeps its space in
				// the layout.
				_editName.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.NameEditable ? ViewStates.Visible : ViewStates.Invisible;

				// Other fields use Gone when hidden, freeing their space; ActionEnabled comes from
				// a separate editable flag, so a field can be visible yet not editable.
				_emailView.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.EmailVisible ? ViewStates.Visible : ViewStates.Gone;
				_emailView.ActionEnabled = InstanceConfig.Current.AdvancedProfileViewSettingsBag.EmailEditable;

				_payPalView.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PayPalEmailVisible ? ViewStates.Visible : ViewStates.Gone;
				_payPalView.ActionEnabled = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PayPalEmailEditable;

				_phoneView.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PhoneVisible ? ViewStates.Visible : ViewStates.Gone;
				_phoneView.ActionEnabled = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PhoneEditable;

				_genderButton.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.GenderVisible ? ViewStates.Visible : ViewStates.Gone;
				_genderButton.ActionEnabled = InstanceConfig.Current.AdvancedProfileViewSettingsBag.GenderEditable;

				_passwordView.Visibility = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PasswordVisible ? ViewStates.Visible : ViewStates.Gone;
				_passwordView.ActionEnabled = InstanceConfig.Current.AdvancedProfileViewSettingsBag.PasswordEditable;
			}
			else
			{
				// Without the bag, email, phone, password and gender all follow ProfileEditEnabled
				// and stay visible; _payPalView has its own visibility flag, and its ActionEnabled
				// is not set here.
				_emailView.ActionEnabled = InstanceConfig.Current.ProfileEditEnabled;
				_phoneView.ActionEnabled = InstanceConfig.Current.ProfileEditEnabled;
				_passwordView.ActionEnabled = InstanceConfig.Current.ProfileEditEnabled;
				_genderButton.ActionEnabled = InstanceConfig.Current.ProfileEditEnabled;

				_payPalView.Visibility = InstanceConfig.Current.PayPalEmailEnabled ? ViewStates.Visible : ViewStates.Gone;

				_editName.Visibility = InstanceConfig.Current.ProfileEditEnabled ? ViewStates.Visible : ViewStates.Invisible;
			}
		}


		/// <summary>
		/// Fades the chooser in over 400 ms from zero opacity, starts fading the gender button out
		/// and then sets it Gone at once, and dims the other profile fields. Passing null to
		/// SetListener removes any listener left on the animator from earlier runs.
		/// </summary>
		private void CrossfadeIn()
		{
			_genderChoosingView.Alpha = 0f;
			_genderChoosingView.Visibility = ViewStates.Visible;

			// increase opacity of choosing view
			_genderChoosingView.Animate().Alpha(1f).SetDuration(400).SetListener(null);

			// decrease opacity of genderView
			_genderView.Animate().Alpha(0f).SetDuration(400).SetListener(null);
			_genderView.Visibility = ViewStates.Gone;

			SetViewsAlpha();
		}

		/// <summary>
		/// Mirrors CrossfadeIn: the gender button fades back in from zero, the chooser is set Gone
		/// right after its fade-out starts, and the dimmed fields return to full opacity.
		/// </summary>
		private void CrossfadeOut()
		{
			_genderView.Alpha = 0f;
			_genderView.Visibility = ViewStates.Visible;

			// increase opacity of genderView
			_genderView.Animate().Alpha(1f).SetDuration(400).SetListener(null);

			// decrease opacity of choosing view
			_genderChoosingView.Animate().Alpha(0f).SetDuration(400).SetListener(null);
			_genderChoosingView.Visibility = ViewStates.Gone;

			UnsetViewsAlpha();
		}

		/// <summary>
		/// Dims exactly the views that UnsetViewsAlpha restores, so a view added to one list must
		/// be added to the other to keep them paired.
		/// </summary>
		private void SetViewsAlpha()
		{
			_topLayout.Alpha = 0.5f;
			_emailView.Alpha = 0.5f;
			_phoneView.Alpha = 0.5f;
			_passwordView.Alpha = 0.5f;
			_fbIcon.Alpha = 0.5f;
			_fbLabel.Alpha = 0.5f;
			_payPalView.Alpha = 0.5f;
		}

		private void UnsetViewsAlpha()
		{
			_topLayout.Alpha = 1f;
			_emailView.Alpha = 1f;
			_phoneView.Alpha = 1f;
			_passwordView.Alpha = 1f;
			_fbIcon.Alpha = 1f;
			_fbLabel.Alpha = 1f;
			_payPalView.Alpha = 1f;
		}
	}
}
