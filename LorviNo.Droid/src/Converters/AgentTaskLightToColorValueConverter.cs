/*
 * Maps an AgentTaskLight value to an Android color for data binding.
 */
using System;
using System.Globalization;
using System.Text;
using Android.Graphics;
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using UserInterface = LorviNo.Core.Resources.UserInterface;

namespace LorviNo.Droid.Converters
{
    public class AgentTaskLightToColorValueConverter : MvxValueConverter<AgentTaskLight, Android.Graphics.Color>
    {
        /// <summary>
        /// Passes every argument straight to the MvvmCross base Convert, so the result is whatever
        /// that base implementation returns; no mapping from task light to color happens here.
        /// </summary>
        protected override Color Convert (AgentTaskLight value, Type targetType, object parameter, CultureInfo culture)
        {
            return base.Convert(value, targetType, parameter, culture);
        }
    }
}
