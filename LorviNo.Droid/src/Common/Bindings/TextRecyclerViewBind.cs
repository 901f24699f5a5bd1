/*
 * Text binding for a TextView inside a recycler row, registered as "TextInputInRecyclerView".
 * While the view is attached it listens for HideCommandMessage. The first such message clears the
 * view's focus, publishes a ChangeSoftInputStateMessage with false and stops values from the view
 * model until the view is attached again. Detaching drops the subscription, and dispose removes
 * the window handlers.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Services;

namespace LorviNo.Droid.Common.Bindings
{
    public class TextRecyclerViewBind : MvxTextViewTextTargetBinding
    {
        /// <summary>
        /// True from the first HideCommandMessage until the next attach; while it is set,
        /// SetValueImpl drops incoming values.
        /// </summary>
        private bool _inputBlocked;
        private MvxSubscriptionToken _tokenHiddeCommand;

        /// <summary>
        /// A weak reference lets the handlers reach the view without keeping it alive; if the view
        /// has been collected, those steps are skipped.
        /// </summary>
        private readonly WeakReference<TextView> _target;

        public TextRecyclerViewBind(TextView target) : base(target)
        {
            target.ViewAttachedToWindow += OnViewAttachedToWindow;
            target.ViewDetachedFromWindow += OnViewDetachedFromWindow;
            _target = new WeakReference<TextView>(target);
        }

        private void OnViewDetachedFromWindow(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            ServicesLocation.Messenger.Unsubscribe<HideCommandMessage>(_tokenHiddeCommand);
            _tokenHiddeCommand.Dispose();
        }

        private void OnViewAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
        {
            _inputBlocked = false;
            // Each attach clears the block and subscribes again, so a reused row accepts text
            // after an earlier hide.
            _tokenHiddeCommand = ServicesLocation.Messenger.Subscribe<HideCommandMessage>(ClearFocusAndBlockInput);
        }

        private void ClearFocusAndBlockInput(HideCommandMessage message)
        {
            // Repeat messages while blocked do nothing, so focus clearing and the soft input
            // message happen once per attach.
            if (_inputBlocked)
            {
                return;
            }
            
            _inputBlocked = true;

            if (_target.TryGetTarget(out TextView textView))
            {
                textView.ClearFocus();
            }

            ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
        }

        protected override void SetValueImpl(object target, object toSet)
        {
            if (_inputBlocked)
            {
                return;
            }
            
            base.SetValueImpl(target, toSet);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_target.TryGetTarget(out TextView textView))
                {
                    textView.ViewAttachedToWindow -= OnViewAttachedToWindow;
                    textView.ViewDetachedFromWindow -= OnViewDetachedFromWindow;
                }

                // Null-conditional because dispose can come before any attach has set a token.
                _tokenHiddeCommand?.Dispose();
                _tokenHiddeCommand = null;
            }

            base.Dispose(isDisposing);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextInputInRecyclerView", view => new TextRecyclerViewBind(view)));
        }
    }
}
