/*
 * JSON shapes for a wallet: a balance with its transaction list, and a request body that names a
 * new currency. Each transaction carries amount, comment, date, type and currency, and amounts and
 * balance are doubles.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace LorviNo.Networking.ApiInterfaces
{
    public class WalletData
    {
        [JsonProperty("balance")]
        public double Balance { get; set; }

        [JsonProperty("transactions")]
        public List<Transaction> Transactions { get; set; }
    }

    public class NewCurrencyRequest
    {
        [JsonProperty("newCurrency")]
        public Currency NewCurrency { get; set; }
    }

    public class Transaction
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Not nullable, so a missing transactionDate leaves the DateTimeOffset default, its
        /// MinValue.
        /// </summary>
        [JsonProperty("transactionDate")]
        public DateTimeOffset TransactionDate { get; set; }

        [JsonProperty("transactionType")]
        public TransactionType TransactionType { get; set; }

        [JsonProperty("currency")]
        public Currency Currency { get; set; }
    }
}
