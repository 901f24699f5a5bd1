/*
 * Floating action button visibility listener that forwards the hidden and shown callbacks to
 * settable actions, after the base handling.
 */
using System;
using Android.Runtime;
using Google.Android.Material.FloatingActionButton;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
    class FabVisibilityChangedListener : FloatingActionButton.OnVisibilityChangedListener
    {
        /// <summary>
        /// Both actions start as no-ops, so callers set only the one they need and the overrides
        /// call them without null checks.
        /// </summary>
        public Action HiddenAction { get; set; } = () => { };
        public Action ShowAction { get; set; } = () => { };

        public FabVisibilityChangedListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FabVisibilityChangedListener()
        {
        }

        public override void OnHidden(FloatingActionButton fab)
        {
            base.OnHidden(fab);

            HiddenAction();
        }

        public override void OnShown(FloatingActionButton fab)
        {
            base.OnShown(fab);

            ShowAction();
        }
    }
}
