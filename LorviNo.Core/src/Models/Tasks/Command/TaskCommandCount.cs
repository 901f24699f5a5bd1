/*
 * Offers a number picker whose options are consecutive integers counting up from MinNumber.
 * AvailableCount sets how many steps past MinNumber are listed, and its setter rebuilds or trims
 * the option list through CreateCollection. On iOS the full range is listed at once. On other
 * platforms five steps are shown first, and AddCountCommand and RemoveCountCommand extend or
 * shorten the list one entry at a time.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandCount)]
    public class TaskCommandCount : TaskCommandOptions<TaskCommandCountPresentationModel, SelectableOption>, IResponseToApi
    {
        private const int MaxAvailableCount = 999;
        private const int StartingAvailableCount = 5;
        private int _availableCount;

        public TaskCommandCount()
        {
            OptionType = OptionType.Count;
        }

        public override void InitBase(TaskCommandCountPresentationModel model)
        {
            base.InitBase(model);

            // A maximum of zero is read as unset and replaced by 999, before MaxNumber is used
            // below.
            if (Model.MaxFieldValue == 0)
            {
                Model.MaxFieldValue = MaxAvailableCount;
            }

            if (Mvx.IoCProvider.Resolve<IUtilitiesService>().CurrentOS == "iOS")
            {
                AvailableCount = MaxNumber - MinNumber;
            }
            else
            {
                // For example, min 1 and max 10 give min(9, 5) = 5, so options 1 through 6.
                AvailableCount = Math.Min(MaxNumber - MinNumber, StartingAvailableCount);
            }

            Model.Initialized();
        }

        public int MinNumber => Model.MinFieldValue;

        public int MaxNumber => Model.MaxFieldValue;

        private int AvailableCount
        {
            get => _availableCount;
            set
            {
                CreateCollection(value);
                // CreateCollection runs before the backing field changes, since it compares the
                // old count with the new one.
                IsCompleted = Options.Any(x => x.IsChecked);
                _availableCount = value;
            }
        }

        [JsonIgnore]
        public ICommand CountSelectedCommand => new CountSelectedCommandBuilder(this).BuildCommand();

        [JsonIgnore]
        public ICommand AddCountCommand => new MvxCommand(() =>
        {
            if (InputDisabled)
            {
                return;
            }

            ServicesLocation.Messenger.Publish(new ClearFocusMessage(this));

            // For example, with min 1, max 10 and six options, 6 <= 9 adds option 7; growth stops
            // once ten options exist.
            if (Options.Count <= MaxNumber - MinNumber)
            {
                AvailableCount += 1;
            }

            AddClicked?.Invoke(this, EventArgs.Empty);
        });

        [JsonIgnore]
        public ICommand RemoveCountCommand => new MvxCommand(() =>
        {
            if (InputDisabled)
            {
                return;
            }

            ServicesLocation.Messenger.Publish(new ClearFocusMessage(this));

            // At least one option always remains.
            if (Options.Count > 1)
            {
                AvailableCount -= 1;
            }

            RemoveClicked?.Invoke(this, EventArgs.Empty);
        });

        public event EventHandler AddClicked;
        public event EventHandler RemoveClicked;

        private void CreateCollection(int newValue)
        {
            if (_availableCount == newValue) return;

            int diff = _availableCount - newValue;
            // The first build starts from zero, so diff is forced to a value that is neither 1 nor
            // -1 to take the full rebuild. A new value of 0 while the count is still 0 returns
            // early and builds nothing.
            if (_availableCount == 0)
            {
                diff = -10;
            }

            switch (diff)
            {
                case -1:
                    // The new option's text continues the sequence: MinNumber plus the current
                    // option count.
                    Model.Options.Add(new SelectableOption { Text = (MinNumber + Options.Count).ToString(), InputDisabled = InputDisabled });
                    break;
                case 1:
                    Model.Options.RemoveAt(Options.Count - 1);
                    break;
                default:
                    Model.Options.Clear();
                    // The upper bound is inclusive, so a value of 5 builds six options.
                    for (int i = MinNumber; i <= MinNumber + newValue; i++)
                    {
                        Model.Options.Add(new SelectableOption { Text = i.ToString(), InputDisabled = InputDisabled });
                    }
                    break;
            }
        }

        public string Response()
        {
            return Model.Answer;
        }
    }
}
