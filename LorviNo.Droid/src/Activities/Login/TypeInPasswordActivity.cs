/*
 * Password entry screen that links the keyboard's done action in the injected text field to the
 * view model's DoneCommand, through a DoneActionListener and a binding set. It adds one observer
 * after the base observers. On each DroidKeyboardStateChanged message, that observer raises the
 * bottom navigation view by the keyboard height, or resets its bottom margin to zero when the
 * keyboard hides.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using System.Collections.Generic;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Droid.Messenging.Messages;

namespace LorviNo.Droid.Activities.Login
{
    [Activity(Label = "Wprowadź hasło",
        Theme = "@style/StartScreenTheme",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class TypeInPasswordActivity : BaseApplicationMvxActivity<TypeInPasswordViewModel, string>
    {
        /// <summary>
        /// Kept in a field as the target of the DoneAction binding.
        /// </summary>
        DoneActionListener _listener;

        [InjectView(Resource.Id.editText)]
        TextInputEditText _textInputEditText;

        [InjectView(Resource.Id.bottom_navigation)]
        View _bottomNavigation;

        public override int LayoutId => Resource.Layout.viewpager_login;
        public override int LayoutRootId => Resource.Id.LoginLayout;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            _listener = new DoneActionListener(_textInputEditText);

            // Bindings declared on the set take effect only when Apply is called.
            var set = this.CreateBindingSet<TypeInPasswordActivity, TypeInPasswordViewModel>();
            set.Bind(_listener).For(v => v.DoneAction).To(vm => vm.DoneCommand);
            set.Apply();
        }

        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            // Base observers are yielded first, then the keyboard observer.
            foreach (var base_observer in base.GetMessageObservers())
            {
                yield return base_observer;
            }

            yield return new InvokeActionMessageObserver<DroidKeyboardStateChanged>(
                msg =>
                {
                    // Example: a message with Visible true and Height 840 sets a bottom margin of
                    // 840, lifting the navigation above the keyboard; a hidden message resets it
                    // to 0.
                    if (msg.Visible)
                    {
                        _bottomNavigation.SetBottomMargin(msg.Height);
                    }
                    else
                    {
                        _bottomNavigation.SetBottomMargin(0);
                    }
                });
        }
    }
}
