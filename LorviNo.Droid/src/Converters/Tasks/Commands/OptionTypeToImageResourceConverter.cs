using System;
using System.Globalization;
using Android.Graphics.Drawables;
using MvvmCross;
using MvvmCross.Platforms.Android;
using AndroidX.Core.Content;
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Converters.Tasks.Commands
{
    /// <summary>
    /// Chooses a task command's icon. Upload and completion state take priority over the option
    /// type.
    /// </summary>
    public class OptionTypeToImageResourceConverter
        : MvxValueConverter<LorviNo.Core.Models.Tasks.Command.TaskCommand, Drawable>
    {
        /// <summary>
        /// Resolved once in the constructor; drawables are loaded from whatever activity is on top
        /// at each conversion.
        /// </summary>
        private readonly IMvxAndroidCurrentTopActivity _contextProvider;
        private Drawable _icon;

        public OptionTypeToImageResourceConverter()
        {
            _contextProvider = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        /// <summary>
        /// Value must not be null; its members are read without a check.
        /// </summary>
        protected override Drawable Convert(LorviNo.Core.Models.Tasks.Command.TaskCommand value, Type targetType, object parameter, CultureInfo culture)
        {
            // This test must come before the plain IsUploaded test, or an uploaded command with
            // incorrect non-required answers would get the ordinary uploaded icon.
            if (value.IsUploaded && value.HasIncorrectNotRequiredAnswers())
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, 2131165895);
            }
            if (value.IsUploaded)
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, 2131165408);
            }
            // A completed command that is still uploading falls through to its option-type icon.
            if (value.IsCompleted && !value.IsUploading)
            {
                return ContextCompat.GetDrawable(_contextProvider.Activity, 2131165384);
            }
            // The cast reads OptionType through BaseTaskCommand.
            switch (((LorviNo.Core.Models.Tasks.Command.BaseTaskCommand) value).OptionType)
            {
                case OptionType.CheckList:
                    // Every branch overwrites the cached field, so no icon from an earlier call
                    // can leak into this result.
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165404);
                    break;
                case OptionType.MedicalTemperature:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165418);
                    break;
                case OptionType.QrCodeSingle:
                case OptionType.QrCodeNetworkSingle:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165405);
                    break;
                case OptionType.MedicalTemperatureComplete:
                case OptionType.MedicalTemperatureCompleteManager:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165416);
                    break;
                case OptionType.MedicalAntigensTestsComplete:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165417);
                    break;
                case OptionType.MedicalAntigensTestInProgress:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165425);
                    break;
                case OptionType.GeolocationLogStart:
                case OptionType.GeolocationLogStop:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165422);
                    break;
                case OptionType.Quarantine:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165955);
                    break;
                case OptionType.Register:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165415);
                    break;
                case OptionType.RegisterInClassroom:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165411);
                    break;
                case OptionType.RegisterMultiInClassroom:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165412);
                    break;
                case OptionType.GeolocationLog:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165406);
                    break;
                case OptionType.Slide:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165677);
                    break;
                case OptionType.Validate:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165410);
                    break;
                // These validate variants and Distance share the Validate icon.
                case OptionType.ValidateAdvanced:
                case OptionType.ValidateLanguageVocabularySentence:
                case OptionType.ValidateLanguageFreeNumber:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165410);
                    break;
                case OptionType.Questionnaire:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165407);
                    break;
                case OptionType.RateGroup:
                case OptionType.Rate:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165419);
                    break;
                case OptionType.Distance:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165410);
                    break;
                case OptionType.Beacon:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165403);
                    break;
                case OptionType.Slider:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165664);
                    break;
                case OptionType.Vaccinations:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165414);
                    break;
                case OptionType.Antigens:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165409);
                    break;
                case OptionType.DailyReport:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165420);
                    break;
                case OptionType.SlideGroup:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165665);
                    break;
                // Unlisted option types fall back to the same icon as Rate and RateGroup.
                default:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, 2131165419);
                    break;
            }
            return _icon;
        }
    }
}
