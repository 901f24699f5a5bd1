/*
 * Adapts a .NET Action to Android's click listener interface. Each click runs the action, and a
 * null action makes clicks do nothing.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Java.Lang;

namespace LorviNo.Droid.Common.Views.Listeners
{
	internal class ActionBasedOnClickListener : Java.Lang.Object, View.IOnClickListener
	{
		private event Action OnClickAction;

		public ActionBasedOnClickListener(Action onClick)
		{
			OnClickAction = onClick;
		}

		public void OnClick(View v)
		{
			OnClickAction?.Invoke();
		}
	}
}
