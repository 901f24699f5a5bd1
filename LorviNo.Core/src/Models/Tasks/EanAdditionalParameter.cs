/*
 * Bindable answer for one extra parameter of a scanned product, covering price, quantity or
 * yes/no. A single Input string drives the rest: it is copied into Quantity when it parses as a
 * number, formatted into Price, and checked to set IsCompleted. Answer is an alias for Input, and
 * Name and Description share one backing field. The copy constructor copies only identity and
 * settings, not answers.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Models.Base;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Models.Commands;


namespace LorviNo.Core.Models.Tasks
{
    public class EanAdditionalParameter : BindableObject, ICompletionNeededItem
    {
        private const string DefaultQuantity = "0";
        /// <summary>
        /// A parameter starts out completed, so one that nobody edits does not block completion
        /// until Input is set.
        /// </summary>
        private bool _isCompleted = true;

        private string _input;
        private string _price;
        private string _quantity = DefaultQuantity;
        private string _description;
        private bool _yesNoAnswer;


        public EanAdditionalParameter()
        {
        }

        /// <summary>
        /// Copies Id, Name, Type, Needed and Obligatory, but no input, price or quantity. By
        /// default the copy gets a fresh MobileId, so it is a distinct item.
        /// </summary>
        public EanAdditionalParameter(EanAdditionalParameter copy, bool assignNewMobileId = true)
        {
            Id = copy.Id;
            _description = copy.Name;
            Type = copy.Type;
            Needed = copy.Needed;
            Obligatory = copy.Obligatory;

            MobileId = assignNewMobileId ? Guid.NewGuid() : copy.MobileId;
        }

        public int Id { get; set; }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        public string Name
        {
            get => _description;
            set => _description = value;
        }

        public EanAdditionalParameterType Type { get; set; }

        /// <summary>
        /// Every derived value is updated first, and only then are Price, Answer and Input
        /// announced, so bindings read a consistent state. Quantity and IsCompleted raise their own
        /// notifications.
        /// </summary>
        public string Input
        {
            get => _input;
            set
            {
                _input = value;

                Quantity = value;

                Price = value?.FormatAsPrice();

                // Completion means the input is non-empty and not the literal "0,00". "5,00"
                // completes, while null, "" and "0,00" do not.
                IsCompleted = VerifyPrice();

                OnPropertyChanged(nameof(Price));
                OnPropertyChanged(nameof(Answer));
                OnPropertyChanged(nameof(Input));
            }
        }

        public string Price
        {
            get => _price;
            set => _price = value;
        }

        public string Answer
        {
            get => Input;
            set => Input = value;
        }

        /// <summary>
        /// The currency is fixed and not read from any data.
        /// </summary>
        public string Currency => "PLN";

        private bool VerifyPrice()
        {
            if (string.IsNullOrEmpty(_input))
            {
                return false;
            }

            return _input != "0,00";
        }

        public bool Needed { get; set; }

        public bool Obligatory { get; set; }

        public Guid MobileId { get; set; }

        public bool IsGroupCommand => true;

        public bool InputDisabled => false;

        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                _isCompleted = value;
                OnPropertyChanged(nameof(IsCompleted));
            }
        }

        public bool IsYesNoQuestion { get; set; }

        public bool YesNoAnswer
        {
            get => _yesNoAnswer;
            set
            {
                _yesNoAnswer = value;
                OnPropertyChanged(nameof(YesNoAnswer));
            }
        }

        /// <summary>
        /// Only values that parse as a short (-32768 to 32767) are stored. Null or empty resets the
        /// value to "0". Anything else, such as "12,50" or "40000", is ignored and the old quantity
        /// is kept.
        /// </summary>
        public string Quantity
        {
            get => _quantity;
            set
            {
                if (short.TryParse(value, out _))
                {
                    _quantity = value;
                    OnPropertyChanged(nameof(Quantity));
                }
                else if (string.IsNullOrEmpty(value))
                {
                    _quantity = DefaultQuantity;
                    OnPropertyChanged(nameof(Quantity));
                }
            }
        }

        /// <summary>
        /// Stores the choice and also sets Input to "True" or "False". That text is non-empty and
        /// not "0,00", so either answer marks the parameter completed.
        /// </summary>
        public ICommand YesNoAnswerCommand =>
            new MvxCommand<bool>(b =>
            {
                YesNoAnswer = b;
                Input = b.ToString();
            });

        public string Hint { get; set; }
    }
}
