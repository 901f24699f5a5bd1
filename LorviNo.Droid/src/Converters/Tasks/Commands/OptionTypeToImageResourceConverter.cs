/*
 * Chooses the drawable for a task command from the command's state and its option type. Three
 * state checks come first and return at once: uploaded with incorrect non-required answers, then
 * uploaded, then completed and not uploading. Only when none of them applies does the switch map
 * the option type to an icon, storing it in a field before returning it. Each drawable is fetched
 * from the activity currently on top, through a provider resolved from the MvvmCross IoC container
 * when the converter is constructed.
 */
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
        /// <summary>
        /// Holds the icon from the latest switch branch; the early returns above the switch leave
        /// it unchanged, and it is read only right after the switch has set it.
        /// </summary>
        private Drawable _icon;

        public OptionTypeToImageResourceConverter()
        {
            // Resolved through the MvvmCross IoC container, so the container must be initialised
            // before this converter is constructed.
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
                // Uploaded commands with incorrect non-required answers get a warning form of the
                // uploaded icon.
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_uploaded_warning);
            }
            if (value.IsUploaded)
            {
                // Any other uploaded command gets this icon whatever its completion state or
                // option type.
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_uploaded);
            }
            // A completed command that is still uploading falls through to its option-type icon.
            if (value.IsCompleted && !value.IsUploading)
            {
                // A completed command that is neither uploaded nor uploading shows the completed
                // icon instead of its option-type icon.
                return ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_completed);
            }
            // Reached only for commands that are not uploaded and are either not completed or
            // still uploading; stacked case labels let several types share an icon.
            switch (value.OptionType)
            {
                case OptionType.CheckList:
                    // Every branch overwrites the cached field, so no icon from an earlier call
                    // can leak into this result.
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_checklist);
                    break;
                case OptionType.MedicalTemperature:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_medical_temperature);
                    break;
                case OptionType.QrCodeSingle:
                // Single and network-single QR code options use the same QR icon.
                case OptionType.QrCodeNetworkSingle:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_qr_code);
                    break;
                case OptionType.MedicalTemperatureComplete:
                // The manager variant of the completed temperature option shows the same icon as
                // the plain completed one.
                case OptionType.MedicalTemperatureCompleteManager:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_medical_temperature_complete);
                    break;
                case OptionType.MedicalAntigensTestsComplete:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_medical_antigens_tests_complete);
                    break;
                case OptionType.MedicalAntigensTestInProgress:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_medical_antigens_test_in_progress);
                    break;
                case OptionType.GeolocationLogStart:
                // Start and stop of geolocation logging share one icon, while the plain
                // GeolocationLog type has its own.
                case OptionType.GeolocationLogStop:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_geolocation_log_start_stop);
                    break;
                case OptionType.Quarantine:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_quarantine);
                    break;
                case OptionType.Register:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_register);
                    break;
                case OptionType.RegisterInClassroom:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_register_in_classroom);
                    break;
                case OptionType.RegisterMultiInClassroom:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_register_multi_in_classroom);
                    break;
                case OptionType.GeolocationLog:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_geolocation_log);
                    break;
                case OptionType.Slide:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_slide);
                    break;
                case OptionType.Validate:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_validate);
                    break;
                // These validate variants and Distance share the Validate icon.
                case OptionType.ValidateAdvanced:
                case OptionType.ValidateLanguageVocabularySentence:
                case OptionType.ValidateLanguageFreeNumber:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_validate);
                    break;
                case OptionType.Questionnaire:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_questionnaire);
                    break;
                case OptionType.RateGroup:
                // Rate and RateGroup share the rate icon.
                case OptionType.Rate:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_rate);
                    break;
                case OptionType.Distance:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_validate);
                    break;
                case OptionType.Beacon:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_beacon);
                    break;
                case OptionType.Slider:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_slider);
                    break;
                case OptionType.Vaccinations:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_vaccinations);
                    break;
                case OptionType.Antigens:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_antigens);
                    break;
                case OptionType.DailyReport:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_daily_report);
                    break;
                case OptionType.SlideGroup:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_slide_group);
                    break;
                // Unlisted option types fall back to the same icon as Rate and RateGroup.
                default:
                    _icon = ContextCompat.GetDrawable(_contextProvider.Activity, Resource.Drawable.ic_command_rate);
                    break;
            }
            // The field keeps a reference to the returned drawable, so the next call replaces the
            // field but not the drawable already handed back.
            return _icon;
        }
    }
}
