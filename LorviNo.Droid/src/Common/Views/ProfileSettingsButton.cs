/*
 * Settings row that inflates its own layout and binds an icon, a title, a value and an action
 * label with Cheeseknife. XML attributes fill these views once at construction. The public text
 * properties read and write the views themselves, so no text is kept in fields. ActionEnabled
 * shows or hides the action label.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.Properties;

namespace LorviNo.Droid.Common.Views
{
    [Android.Runtime.Register("lorvino.droid.common.views.ProfileSettingsButton")]
    public class ProfileSettingsButton : RelativeLayout, INotifyPropertyChanged
    {
        #region Controls
        [InjectView(Resource.Id.settingIcon)]
        private ImageView _settingIcon;

        [InjectView(Resource.Id.profileSettingsTitle)]
        private TextView _profileSettingsTitle;

        [InjectView(Resource.Id.profileSettingValue)]
        private TextView _profileSettingValue;

        [InjectView(Resource.Id.actionTitleTextView)]
        private TextView _actionTitleTextView;

        #endregion

        public ProfileSettingsButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ProfileSettingsButton(Context context) : base(context)
        {
            Initialize();
        }

        public ProfileSettingsButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            ApplyAttributes(attrs); 
        }
        public ProfileSettingsButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.ProfileSettingsButtonLayout, this);
            // Injection has to come before ApplyAttributes, which writes straight into the bound
            // views. The IntPtr constructor runs neither step.
            Cheeseknife.Inject(this, this);
            Click += ProfileSettingsButtonOnClick;
        }

        private void ProfileSettingsButtonOnClick(object sender, EventArgs eventArgs)
        {
       
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            // Only attributes set in the XML are visited, and the TypedArray is recycled when
            // done.
            TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ProfileSettingsButton, 0, 0);
            for (int i = 0; i < a.IndexCount; i++)
            {
                int attr = a.GetIndex(i);

                switch (attr)
                {
                    case Resource.Styleable.ProfileSettingsButton_ImageResource:
                        // The icon comes from the attribute's drawable, and no resource id is
                        // kept.
                        _settingIcon.SetImageDrawable(a.GetDrawable(attr));
                        break;
                    case Resource.Styleable.ProfileSettingsButton_ProfileSettingsTitle:
                        _profileSettingsTitle.Text = a.GetString(attr);
                        break;
                    case Resource.Styleable.ProfileSettingsButton_ProfileSettingValue:
                        _profileSettingValue.Text = a.GetString(attr);
                        break;
                    case Resource.Styleable.ProfileSettingsButton_ActionTitle:
                        _actionTitleTextView.Text = a.GetString(attr);
                        break;
                }
            }

            a.Recycle();
        }

        #region Variables

        public ICommand ClickCommand
        {
            get;
            set;
        }

        public string ProfileSettingsTitle
        {
            // Returns the TextView's current text, so changes made through the view itself show
            // here as well.
            get => _profileSettingsTitle.Text;
            set => _profileSettingsTitle.Text = value;
        }

        public string ProfileSettingValue
        {
            get => _profileSettingValue.Text;
            set => _profileSettingValue.Text = value;
        }
        public string ActionTitle
        {
            get => _actionTitleTextView.Text;
            set => _actionTitleTextView.Text = value;
        }

        public bool ActionEnabled
        {
            // True only for Visible. Setting false uses Invisible, which keeps the label's space
            // in the layout, unlike Gone.
            get => _actionTitleTextView.Visibility == ViewStates.Visible;
            set => _actionTitleTextView.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
        }
        public Android.Graphics.Color ActionTitleTextColor
        {
            get 
            {
                // CurrentTextColor is a packed ARGB int for the current drawable state; this wraps
                // it as a Color.
                return new Android.Graphics.Color(_actionTitleTextView.CurrentTextColor);
            }
            set { _actionTitleTextView.SetTextColor(value); }
        }

        public int ImageDrawable
        {
            get => _settingIcon.GetHashCode();
            // Takes a drawable resource id and loads it through this view's Resources.
            set => _settingIcon.SetImageDrawable(Resources.GetDrawable(value));
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
