/*
 * Option-based training questions. A shared base holds the question id, an observable copy of the
 * options and a comma-joined answer. The single-answer and multi-answer subclasses each expose a
 * selection command built from their own builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Trainings;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartMultiAnswer : TrainingPartOptions
    {
        public TrainingPartMultiAnswer(int questionId, IEnumerable<SelectableOption> options) : base(questionId,
            options)
        {
        }

        /// <summary>
        /// Each read builds a new command bound to this part.
        /// </summary>
        public ICommand TrainingOptionSelectedCommand => new TrainingMultiOptionSelectedCommandBuilder(this).BuildCommand();
    }

    public class TrainingPartOptions : TrainingPart, ITrainingTask
    {
        public SelectableOption SelectedOption { get; set; }

        public TrainingPartOptions(int questionId, IEnumerable<SelectableOption> options)
        {
            QuestionId = questionId;
            // The given options are copied into a new observable collection owned by this part.
            Options = new MvxObservableCollection<SelectableOption>(options);
        }

        public MvxObservableCollection<SelectableOption> Options { get; }

        public int QuestionId { get; }

        public bool IsCompleted { get; set; }

        /// <summary>
        /// Lists the zero-based positions of the checked options; for example, options A, B, C with
        /// A and C checked give "0,2", and none checked gives an empty string. IndexOf returns the
        /// first equal item, so two equal options would report the same index.
        /// </summary>
        public string Answer => string.Join(",", Options.Where(o => o.IsChecked).Select((o) => Options.IndexOf(o).ToString()).ToList());
    }

    public class TrainingPartSingleAnswer : TrainingPartOptions
    {
        public TrainingPartSingleAnswer(int questionId, IEnumerable<SelectableOption> options) : base(questionId,
            options)
        {
        }

        /// <summary>
        /// Each read builds a new command bound to this part.
        /// </summary>
        public ICommand OptionSelectedCommand => new TrainingSingleOptionSelectedCommandBuilder(this).BuildCommand();
    }
}
