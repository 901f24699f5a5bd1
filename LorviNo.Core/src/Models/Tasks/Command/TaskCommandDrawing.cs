/*
 * Models a drawing question whose answer is a single attached image file. SetDrawing stores the
 * file's local path in ImagePath and replaces the contents of Files with that file. Setting
 * ImagePath marks the question complete when the path is non-empty and switches the displayed
 * button title from the model's title to a repeat label.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Drawing;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Tasks.Command
{
    /// <summary>
    /// Drawing question; the drawing is kept as its single attached file.
    /// </summary>
    [BackendCommand(CommandType.CommandDrawing)]
    public class TaskCommandDrawing : TaskFileCommand<TaskCommandDrawingPresentationModel>, IDrawingReceiver
    {
        private string _imagePath;

        public TaskCommandDrawing()
        {
            OptionType = OptionType.Drawing;
        }

        public string ButtonTitle
        {
            get => Model.ButtonTitle;
            set => Model.ButtonTitle = value;
        }

        [JsonIgnore]
        public ICommand DrawCommand => new GetDrawingCommandBuilder(this).BuildCommand();

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                _imagePath = value;
                OnPropertyChanged();
                // The displayed button title is derived from ImagePath, so bindings must be told
                // it changed too.
                OnPropertyChanged(nameof(DisplayedButtonTitle));

                // Completion tracks the path, so a null or empty path makes the question
                // incomplete again.
                IsCompleted = !string.IsNullOrEmpty(ImagePath);
            }
        }

        public string DisplayedButtonTitle => !string.IsNullOrEmpty(ImagePath)
            ? Resources.UserInterface.Drawing_Repeat
            : ButtonTitle;
        /// <summary>
        /// Replaces any earlier drawing, so Files always holds one entry after a drawing.
        /// </summary>
        public void SetDrawing(File file)
        {
            ImagePath = file.FileLocalPath;
            Files.Clear();
            Files.Add(file);
        }
    }
}
