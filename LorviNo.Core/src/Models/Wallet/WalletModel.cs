/*
 * Defines the bindable objects behind a wallet screen: picker entries with a name and flag,
 * payment lists that can be deep-copied, a wallet entry with sum, currency and type, and the rows
 * of a mixed transaction list. Properties that notify do so through OnPropertyChanged from
 * Base.BindableObject. The wallet and transaction setters return early when the new value equals
 * the stored one, while PaymentItem and PaymentsList setters notify on every assignment. Language
 * moves between this layer and the data layer through its implicit operator and ToAppLanguage,
 * which together keep the same three fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.Models;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Models.Wallet
{
    /// <summary>
    /// Shared shape for pickers that show a name next to a flag image: countries, currencies and
    /// languages.
    /// </summary>
    public interface ICountry
    {
        public string Name { get; }

        public string FlagUrl { get; }
    }
    
    /// <summary>
    /// Country, Currency and Language use auto-properties, so changing a name or flag after binding
    /// raises no notification and the view keeps the old value.
    /// </summary>
    public class Country : Base.BindableObject, ICountry
    {
        public string Name { get; set; }

        public string FlagUrl { get; set; }
    }

    public class Currency : Base.BindableObject, ICountry
    {
        public string Name { get; set; }

        public string FlagUrl { get; set; }
    }

    public class Language : Base.BindableObject, ICountry
    {
        public string Name { get; set; }
        public string FlagUrl { get; set; }

        public string LanguageCode { get; set; }

        /// <summary>
        /// Converts the data-layer language into the bindable one. ToAppLanguage copies the same
        /// three fields back.
        /// </summary>
        public static implicit operator Language(Data.Models.Language language)
            => new Language
            {
                FlagUrl = language.FlagUrl, LanguageCode = language.LanguageCode, Name = language.Name
            };
    }

    public static class LanguageExtensions
    {
        /// <summary>
        /// A null lang throws a NullReferenceException on the first field read, as does the
        /// implicit operator on a null data-layer language.
        /// </summary>
        public static Data.Models.Language ToAppLanguage(this Language lang)
        {
            return new Data.Models.Language
            {
                Name = lang.Name,
                FlagUrl = lang.FlagUrl,
                LanguageCode = lang.LanguageCode
            };
        }
    }
    
    /// <summary>
    /// Unlike WalletItem, these setters have no equality check, so assigning the same value again
    /// still raises PropertyChanged.
    /// </summary>
    public class PaymentItem : Base.BindableObject
    {
        private string _companyName;
        private string _paymentImage;
        private PaymentType _paymentType;
        private string _paymentTitle;

        public PaymentItem()
        {
        }

        /// <summary>
        /// Copy constructor that copies the four property values into a new item.
        /// </summary>
        public PaymentItem(PaymentItem paymentItem)
        {
            // Each assignment goes through a public setter, so the new item raises four
            // notifications while it is being built.
            CompanyName = paymentItem.CompanyName;
            PaymentImage = paymentItem.PaymentImage;
            PaymentType = paymentItem.PaymentType;
            PaymentTitle = paymentItem.PaymentTitle;
        }

        public string CompanyName
        {
            get => _companyName;
            set
            {
                _companyName = value;
                OnPropertyChanged();
            }
        }

        public string PaymentImage
        {
            get => _paymentImage;
            set
            {
                _paymentImage = value;
                OnPropertyChanged();
            }
        }

        public PaymentType PaymentType
        {
            get => _paymentType;
            set
            {
                _paymentType = value;
                OnPropertyChanged();
            }
        }

        public string PaymentTitle
        {
            get => _paymentTitle;
            set
            {
                _paymentTitle = value;
                OnPropertyChanged();
            }
        }
    }
    
    public class PaymentsList: Base.BindableObject
    {
        public PaymentsList()
        {
            // PaymentItems has no setter, so this is the only place the collection is created; the
            // copy constructor chains to this one so the collection exists before AddRange fills
            // it.
            PaymentItems = new MvxObservableCollection<PaymentItem>();
        }

        /// <summary>
        /// Each payment item is copied through PaymentItem's copy constructor, so editing the
        /// copy's items leaves the source items untouched.
        /// </summary>
        public PaymentsList(PaymentsList paymentsList) : this()
        {    
            CompanyLogo = paymentsList.CompanyLogo;
            // The logo is a string, so sharing it between source and copy is harmless; only the
            // items need new instances.
            PaymentItems.AddRange(paymentsList.PaymentItems.Select(pi => new PaymentItem(pi)));
        }
        
        private string _companyLogo;
    
        public string CompanyLogo 
        {
            get => _companyLogo; 
            set
            {
                _companyLogo = value;
                OnPropertyChanged();
            }    
        }
        
        public MvxObservableCollection<PaymentItem> PaymentItems { get; }
    }

    public class WalletItem : Base.BindableObject
    {
        private readonly INavigatingObject _navigatingObject;

        public WalletItem(INavigatingObject navigatingObject)
        {
            _navigatingObject = navigatingObject;
        }

        private double _sum;
        
        /// <summary>
        /// Setting the same value again raises no notification.
        /// </summary>
        public double Sum
        {
            get => _sum;
            set
            {
                // double.Equals treats two NaN values as equal and 0.0 as equal to -0.0, so
                // neither repeat assignment notifies.
                if (value.Equals(_sum))
                {
                    return;
                }

                _sum = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to PLN until a currency name is set.
        /// </summary>
        private string _currencyName = "PLN";
        
        public string CurrencyName {
            get => _currencyName;

            set
            {
                // String equality compares content, so a new string with the same text such as
                // "PLN" raises nothing, while null differs from any text.
                if (value == _currencyName)
                {
                    return;
                }
                
                _currencyName = value;
                OnPropertyChanged();
            }
        }

        private Type _walletType;
        
        public Type WalletType
        {
            get => _walletType;

            set
            {
                // Because Withdraw shares Outgoing's value and AccountPrizes shares Prizes',
                // switching from Outgoing to Withdraw counts as no change and raises no
                // notification.
                if (value == _walletType)
                {
                    return;
                }
                
                _walletType = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Each read returns a new command. For now it only shows an alert saying the feature is
        /// unavailable.
        /// </summary>
        public IMvxCommand ChangeCurrencyCommand => new MvxCommand(
            
           () =>
            {
                // Services are resolved on every tap rather than injected, so the item can be
                // built with only a navigating object.
                var manager = MvvmCross.Mvx.IoCProvider.Resolve<Acr.UserDialogs.IUserDialogs>();
                var resourceHelper = MvvmCross.Mvx.IoCProvider.Resolve<Interfaces.IResourceHelper>();

               manager.Alert(new Acr.UserDialogs.AlertConfig
               {
                   AndroidStyleId = resourceHelper.TaskInProgressConfirmDialogStyle,
                   Message = "Ta funkcjonalność nie jest jeszcze dostępna",
               });
            }) ;
        
        /// <summary>
        /// Account is 0, Outgoing and Withdraw are both 1, Prizes and AccountPrizes are both 2, and
        /// Tax is 3, so ToString on either alias can return the other name.
        /// </summary>
        public enum Type
        {
            Account,
            Outgoing,
            Prizes,
            Tax,
            Withdraw = Outgoing,
            AccountPrizes = Prizes
        }
    }

    /// <summary>
    /// Plain data with no notifications; Transactions is not initialised here and stays null until
    /// set.
    /// </summary>
    public class WalletData
    {
        public double Balance { get; set; }

        public List<WalletTransaction> Transactions { get; set; }
    }

    /// <summary>
    /// Deriving from TransactionItem lets a transaction sit in the same list as date separators and
    /// payout rows.
    /// </summary>
    public class WalletTransaction : TransactionItem
    {
        private TransactionType _type;
        public TransactionType Type
        {
            get => _type;

            set
            {
                if(value == _type)
                {
                    return;
                }
                
                _type = value;
                OnPropertyChanged();
            }
        }

        private double _amount;
        
        public double Amount
        {
            get => _amount;

            set
            {
                if(value.Equals(_amount))
                {
                    return;
                }
                
                _amount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like WalletItem's currency, this defaults to PLN until another ISO name is set.
        /// </summary>
        private string _currencyIsoName = "PLN";
        
        public string CurrencyIsoName
        {
            get => _currencyIsoName;

            set
            {
                if(value == _currencyIsoName)
                {
                    return;
                }
            
                _currencyIsoName = value;
                OnPropertyChanged();
            }
        }

        private DateTimeOffset _date;
        
        public DateTimeOffset Date
        {
            // The value is stored as given but read back in device local time. The equality check
            // compares the stored value.
            get => _date.LocalDateTime;

            set
            {
                // DateTimeOffset.Equals compares the UTC instant, so the same moment given with
                // another offset is treated as unchanged and the old offset is kept.
                if (value.Equals(_date))
                {
                    return;
                }
                
                _date = value;
                OnPropertyChanged();
            }
        }
    }
    
    /// <summary>
    /// Common base so dates, transactions and payout rows can share one list.
    /// </summary>
    public class TransactionItem : Base.BindableObject
    {
        
    }

    public class TransactionDateSeparator : TransactionItem
    {
        private DateTimeOffset _date;
        public DateTimeOffset Date
        {
            // Unlike WalletTransaction.Date, this returns the value with the offset it was set
            // with, with no conversion to local time.
            get => _date;
            set
            {
                if (value.Equals(_date)) return;
                _date = value;
                OnPropertyChanged();
            }
        }
    }

    public class TransactionPayPalPayout : TransactionItem
    {
        /// <summary>
        /// Both are auto-properties, so setting the command or the connection flag after binding
        /// raises no notification.
        /// </summary>
        public ICommand OpenPaymentMethodCommand { get; set; }

        public bool IsPayPalConnected { get; set; }
    }
    
    public class TransactionJaltedexPayout : TransactionItem
    {
        /// <summary>
        /// This row only carries the command; it holds no amount or date.
        /// </summary>
        public ICommand PayoutCommand { get; set; }
    }
}
