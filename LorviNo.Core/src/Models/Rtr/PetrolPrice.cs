/*
 * Bindable fuel price in which the numeric Price and the text Input keep each other in step. Every
 * Price assignment publishes a PetrolPriceChangedMessage through the shared messenger.
 */
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Messenging.Messages.Rtr;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Services;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Rtr
{
    public class PetrolPrice : BindableObject
    {
        private float _price;
        private FuelItem _item;
        private bool _error;
        private string _input;

        public bool HasError
        {
            get => _error;
            set
            {
                _error = value;
                OnPropertyChanged(nameof(HasError));
            }
        }

        public FuelItem Item
        {
            get => _item;
            set
            {
                _item = value;
                OnPropertyChanged(nameof(Item));
            }
        }

        public float Price
        {
            get => _price;
            set
            {
                _price = value;
                // Input is seeded only when it is empty. For example, a Price of 4.5 with no input
                // sets Input to "450". An existing input is left as it is, which also stops the
                // Price and Input setters from calling each other in a loop.
                if (_price != 0 && string.IsNullOrEmpty(Input))
                {
                    Input = (value * 100).ToString();
                }

                OnPropertyChanged(nameof(Price));
                RaisePetrolPriceChanged();
            }
        }

        public string Input
        {
            get => _input;
            set
            {
                // Input must not be null, because TrimStart is called on it.
                var trimmed = value.TrimStart('0');
                // _input is stored before Price is assigned, so the Price setter sees a non-empty
                // Input and does not overwrite it.
                _input = value;
                // Empty or all-zero text, such as "000", sets Price to 0. Otherwise the text is
                // formatted with FormatAsPrice and parsed, and if parsing fails Price is left
                // unchanged.
                if (string.IsNullOrEmpty(trimmed))
                {
                    Price = 0f;
                }
                else if (float.TryParse(_input.FormatAsPrice(true), out var val))
                {
                    Price = val;
                }

                OnPropertyChanged(nameof(Input));
            }
        }

        /// <summary>
        /// Should price be editable in UI.
        /// </summary>
        public bool IsEditable { get; set; }

        private void RaisePetrolPriceChanged()
            => ServicesLocation.Messenger.Publish(new PetrolPriceChangedMessage(this));

        /// <summary>
        /// Describes the Item of this Pair as a string. Allows us using this class as a key in a dictionary.
        /// </summary>
        /// <returns>String of Item.FuelType</returns>
        public override string ToString()
        {
            // Item must be set before this is called.
            return ((int)Item.FuelType).ToString();
        }
    }
}
