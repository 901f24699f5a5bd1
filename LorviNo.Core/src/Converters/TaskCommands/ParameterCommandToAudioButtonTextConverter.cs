/*
 * Chooses the audio button caption from the TaskCommandAudio passed as the binding parameter.
 * Recording shows stop, a completed command shows the again text, and otherwise it shows start.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Converters.TaskCommands
{
    public class ParameterCommandToAudioButtonTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            var audioCommand = parameter as TaskCommandAudio;

            // Recording is checked before completion, so a completed command being recorded again
            // shows the stop caption.
            if (audioCommand.IsAudioRecording)
                return UserInterface.AudioButton_RecStop;

            if (audioCommand.IsCompleted)
                return UserInterface.TaskInfoButton_Video_Again;
            else
                return UserInterface.AudioButton_RecStart;
        }
    }
}
