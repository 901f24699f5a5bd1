/*
 * Reuses the watchable edit text with a different layout, chosen through the _layoutId override,
 * and exposes the input type of its input field.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Runtime.CompilerServices;

namespace LorviNo.Droid.Common.Views
{
    public class PetrolPriceWatchableEditText : LorviNoWatchableEditText
    {
        /// <summary>
        /// The base constructor reads this through virtual dispatch, so the override takes effect
        /// before this class's constructor body runs.
        /// </summary>
        protected override int _layoutId => Resource.Layout.PetrolPriceWatchableEditText;

        public PetrolPriceWatchableEditText(Context context) : base(context)
        {
        }

        public PetrolPriceWatchableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PetrolPriceWatchableEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected PetrolPriceWatchableEditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// This passes straight through to the input field and is not subject to the base class's
        /// input-blocked check.
        /// </summary>
        public InputTypes InputType
        {
            get => _editTextInput.InputType;
            set => _editTextInput.InputType = value;
        }
    }
}
