/*
 * Settings row with an icon, a title and a description, inflated from its own layout and filled
 * from XML attributes or properties. Views are looked up with FindViewById right after inflating.
 * The title and description are kept in fields and also shown in their TextViews, and the getters
 * return the fields.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LorviNo.Core.Properties;

namespace LorviNo.Droid.Common.Views
{
    [Android.Runtime.Register("lorvino.droid.common.views.SettingsView")]
    public class SettingsView : RelativeLayout, INotifyPropertyChanged
    {
        #region Controls

        private ImageView _settingIcon;

        private TextView _settingsTitleView;

        private TextView _settingDescriptionView;

        #endregion

        private string _settingTitle;
        private string _settingDescription;

        public SettingsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SettingsView(Context context) : base(context)
        {
            Initialize();
        }

        public SettingsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            ApplyAttributes(attrs);
        }
        public SettingsView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.settings_view, this);
            // These lookups must follow Inflate and come before ApplyAttributes, whose setters
            // write into the views. If an id is missing from the layout, FindViewById returns null
            // and the later write throws.
            _settingIcon = FindViewById<ImageView>(Resource.Id.settingIcon);
            _settingsTitleView = FindViewById<TextView>(Resource.Id.SettingsTitle);
            _settingDescriptionView = FindViewById<TextView>(Resource.Id.settingDescription);
            Click += ProfileSettingsButtonOnClick;
        }

        private void ProfileSettingsButtonOnClick(object sender, EventArgs eventArgs)
        {

        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            // Only attributes set in the XML are visited, and the TypedArray is recycled when
            // done.
            TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.SettingsView, 0, 0);
            for (int i = 0; i < a.IndexCount; i++)
            {
                int attr = a.GetIndex(i);

                switch (attr)
                {
                    case Resource.Styleable.SettingsView_ImageResource:
                        // The icon is set directly, and no field records it.
                        _settingIcon.SetImageDrawable(a.GetDrawable(attr));
                        break;
                    case Resource.Styleable.SettingsView_SettingTitle:
                        // Goes through the property so the field and the TextView stay in step.
                        SettingTitle = a.GetString(attr);
                        break;
                    case Resource.Styleable.SettingsView_SettingDescriptionTitle:
                        SettingDescription = a.GetString(attr);
                        break;
                }
            }

            a.Recycle();
        }

        #region Variables

        public string SettingTitle
        {
            // Returns the stored string, not the TextView text, so it reads null until assigned.
            get => _settingTitle;
            set
            {
                _settingTitle = value;
                _settingsTitleView.Text = _settingTitle;
            }
        }
        public string SettingDescription
        {
            get => _settingDescription;
            set
            {
                // The field is assigned first, then copied into the TextView, so both always hold
                // the same value after a set.
                _settingDescription = value;
                _settingDescriptionView.Text = _settingDescription;
            }
        }
        public ICommand ClickCommand
        {
            get;
            set;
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
