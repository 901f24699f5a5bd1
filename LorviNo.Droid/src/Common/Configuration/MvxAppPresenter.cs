/*
 * Extends the MvvmCross Android presenter in four ways. It adds a fade fragment attribute, adjusts
 * launch intents, throttles repeated date picker dialogs, and publishes blur show and hide
 * messages around a fixed set of view models. Fade-attributed views go through this class's
 * ShowFragment and CloseFragment, so they get the same blur handling as ordinary fragments. Blur
 * messages go out through ServicesLocation.Messenger for subscribers elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Popups;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Core.ViewModels.Wallet;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Common.Configuration
{
    public class MvxAppPresenter : MvvmCross.Platforms.Android.Presenters.MvxAndroidViewPresenter
    {
        public MvxAppPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        public override void RegisterAttributeTypes()
        {
            base.RegisterAttributeTypes();

            // Maps the fade attribute onto the standard fragment show and close actions. Its views
            // are then presented exactly like MvxFragmentPresentationAttribute views.
            var type = typeof(MvxFadeInOutFragmentPresentationAttribute);

            var action = new MvvmCross.Presenters.MvxPresentationAttributeAction()
            {
                ShowAction = (view, attribute, request) =>
                    ShowFragment(view, (MvxFragmentPresentationAttribute) attribute, request),
                CloseAction = (viewModel, attribute) =>
                    CloseFragment(viewModel, (MvxFragmentPresentationAttribute) attribute)
            };

            // Add throws if the key already exists, so this registration must happen only once,
            // after the base registrations.
            AttributeTypesToActionsDictionary.Add(type, action);
        }

        protected override Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var intent = base.CreateIntentForRequest(request);

            // The start screen opens without animation and clears the existing task, so back
            // navigation cannot return to earlier screens.
            if (request.ViewModelType == typeof(StartScreenViewModel))
                intent.AddFlags(ActivityFlags.NoAnimation);

            if (request.ViewModelType == typeof(StartScreenViewModel))
                intent.AddFlags(ActivityFlags.ClearTask);

            // MainViewModel also clears the task, but keeps the default animation.
            if (request.ViewModelType == typeof(MainViewModel))
                intent.AddFlags(ActivityFlags.ClearTask);

            // A request carrying a restartRequest key in its presentation values also gets NewTask
            // and ClearTop. Flags from the checks above still apply.
            if (request.PresentationValues != null
                && request.PresentationValues.ContainsKey("restartRequest"))
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);

            return intent;
        }

        /// <summary>
        /// Time of the last date picker dialog this presenter let through; _key guards it.
        /// </summary>
        private DateTime _datePickerShown;
        private readonly object _key = new object();

        protected override async Task<bool> ShowDialogFragment(Type view, MvxDialogFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            lock (_key)
            {
                // Only instance requests whose instance is a DatePickerViewModel are throttled.
                // Every other dialog goes straight to the base.
                if (request is MvxViewModelInstanceRequest mvxRequest)
                {
                    if (mvxRequest.ViewModelInstance is DatePickerViewModel)
                    {
                        if (_datePickerShown != null)
                        {
                            // Example: a picker shown at t = 10.0 s blocks a second request at t =
                            // 10.3 s, because 300 ms < 500 returns false. A request at t = 10.6 s
                            // passes and restamps the time.
                            if ((DateTime.Now - _datePickerShown).TotalMilliseconds < 500)
                            {
                                return false;
                            }
                        }
                        _datePickerShown = DateTime.Now;
                    }
                }
            }

            // The await sits outside the lock because C# forbids await inside a lock block.
            return await base.ShowDialogFragment(view, attribute, request);
        }

        protected override Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute,
            MvxViewModelRequest request)
        {
            base.ShowFragment(view, attribute, request);

            // Once the base show has run, listed view models also trigger a blur request.
            if (BlurRequestingFragments(request.ViewModelType))
            {
                ServicesLocation.Messenger.Publish(new LorviNo.Core.Messenging.Messages.ShowBlurRequestedMessage(this));
            }

            return Task.FromResult(true);
        }

        protected override Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            // Hiding the blur uses the same list as showing it, so a listed popup's close undoes
            // the blur its show published.
            if (BlurRequestingFragments(viewModel.GetType()))
            {
                ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
            }

            // When a host view is given, the close is first tried on that host fragment's child
            // manager. If that fails, the current fragment manager is used.
            if (attribute.FragmentHostViewType != null)
            {
                var fragment = GetFragmentByViewType(attribute.FragmentHostViewType);
                if (fragment != null)
                {
                    if (TryPerformCloseFragmentTransaction((fragment.ChildFragmentManager), attribute))
                        return Task.FromResult(true);
                }
            }

            return Task.FromResult(TryPerformCloseFragmentTransaction(CurrentFragmentManager, attribute));
        }

        /// <summary>
        /// Shared by ShowFragment and CloseFragment. A view model type appearing here means both a
        /// blur show on open and a blur hide on close.
        /// </summary>
        private bool BlurRequestingFragments(Type viewModelType)
        {
            return viewModelType == typeof(AbandonPopupViewModel)
                   || viewModelType == typeof(ItemsListViewModel)
                   || viewModelType == typeof(PayPalConnectedViewModel)
                   || viewModelType == typeof(ChangeCurrencyViewModel)
                   || viewModelType == typeof(ChangeLanguageViewModel)
                   || viewModelType == typeof(ChangeCountryViewModel)
                   || viewModelType == typeof(ChangeCountryViewModel)
                   || viewModelType == typeof(BadRateAnimationViewModel)
                   || viewModelType == typeof(SignUpViewModel)
                   || viewModelType == typeof(SignInViewModel)
                   || viewModelType == typeof(SimpleSignUpViewModel)
                   || viewModelType == typeof(SimpleSignInViewModel)
                   || viewModelType == typeof(GoodRateAnimationViewModel)
                   || viewModelType == typeof(CoronaMoreOptionsViewModel)
                   || viewModelType == typeof(NeutralRateAnimationViewModel);
        }
    }
}
