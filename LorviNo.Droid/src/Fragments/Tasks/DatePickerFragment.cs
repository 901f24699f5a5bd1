using System;
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Views.Fragments;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments.Tasks
{
    /// <summary>
    /// The date picker dialog of a date step; the picked date goes to the view model, which
    /// hands it back to the step that asked for it.
    /// </summary>
    public class DatePickerFragment : MvxDialogFragment<DatePickerViewModel>
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var today = DateTime.Today;
            // The month of the Android picker counts from 0.
            return new DatePickerDialog(Activity, OnDateSet, today.Year, today.Month - 1, today.Day);
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            ViewModel?.DateSelected(e.Date);
        }
    }
}
