/*
 * Each request method returns void, and its outcome reaches callers through one of the four
 * delegate fields. Its argument class matches the kind of call: a bare TransactionError for the
 * extras purchase, plus the item Guid for collection buys and checks, plus the store's text and
 * price for info queries. The three args classes form a chain, each adding fields to its base.
 * Their fields are readonly, set only by the constructors.
 */
using System;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// In-app purchases: buying extras and collections, checking what was bought and asking for
    /// prices. Each answer comes back later through one of the On... delegates.
    /// </summary>
    abstract class dcTransactions
    {
        internal enum TransactionError { Purchased, notPurchased, CouldNotConnect }

        internal class TransactionEventArgs : EventArgs
        {
            internal readonly TransactionError error;

            internal TransactionEventArgs(TransactionError error)
            {
                this.error = error;
            }
        }

        internal class TransactionGuidEventArgs : TransactionEventArgs
        {
            internal readonly Guid item;

            internal TransactionGuidEventArgs(TransactionError error, Guid item) : base(error)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Carries the store's name, description and price text, together with the price as a long
        /// and its currency code.
        /// </summary>
        internal class TransactionGuidInfoEventArgs : TransactionGuidEventArgs
        {
            internal readonly string name;
            internal readonly string description;
            internal readonly string localPrice;
            internal readonly string currencyCode;
            internal readonly long micros;

            internal TransactionGuidInfoEventArgs(TransactionError error, Guid item, string name, string description, string localPrice, string currencyCode, long micros) : base(error, item)
            {
                this.name = name;
                this.description = description;
                this.localPrice = localPrice;
                this.currencyCode = currencyCode;
                this.micros = micros;
            }
        }

        /// <summary>
        /// These are plain delegate fields, not events, so any holder of the object can overwrite
        /// or invoke them; assigning with = drops handlers added before, while += keeps them.
        /// </summary>
        internal EventHandler<TransactionEventArgs> OnExtrasBought;
        internal EventHandler<TransactionGuidEventArgs> OnCollectionBought;
        internal EventHandler<TransactionGuidEventArgs> OnCollectionChecked;
        internal EventHandler<TransactionGuidInfoEventArgs> OnGetInfo;

        internal abstract void BuyExtras();
        internal abstract void BuyCollection(Guid itemGuid);
        internal abstract void CheckCollectionBought(Guid itemGuid);
        /// <summary>
        /// The plural forms take no Guid and so are not tied to a single item.
        /// </summary>
        internal abstract void CheckCollectionsBought();
        internal abstract void GetInfo(Guid itemGuid);
        internal abstract void GetInfos();
    }
}
