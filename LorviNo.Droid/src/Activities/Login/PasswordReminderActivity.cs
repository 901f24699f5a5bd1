/*
 * Password-recovery screen for PasswordReminderViewModel. It sets its layout and the root view id,
 * and turns the toolbar off.
 */
using Android.App;
using LorviNo.Droid.Activities.Base;
using LorviNo.Core.ViewModels.Login;
namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Odzyskaj hasło", Theme = "@style/StartScreenTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PasswordReminderActivity : BaseApplicationMvxActivity<PasswordReminderViewModel, string>
    {
        public override int LayoutId => Resource.Layout.activity_password_reminder;

        /// <summary>
        /// Id of the root view inside the layout, exposed to the base activity.
        /// </summary>
        public override int LayoutRootId => Resource.Id.activityRootLayout;

        public override bool ToolbarVisible => false;
    }
}
