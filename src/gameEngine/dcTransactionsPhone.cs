/*
 * Implements the game's store purchases on a phone through the InAppBilling plugin, translating
 * between the game's collection GUIDs and store product ids in both directions. Each public
 * operation starts a background task and returns at once; the task connects to billing, does one
 * call, disconnects in a finally block, and reports back only by raising the inherited events.
 * BuyCollection acknowledges new purchases, while BuyExtras consumes them. The two check methods
 * share intern_GetPurchased, and the two info methods share intern_GetInfo, which reports a
 * CouldNotConnect entry per product when the store call fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.InAppBilling;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Collections are fixed to five product ids, each paired with one hard-coded GUID in Guid2Sku,
    /// Sku2Guid and CheckCollectionsBought, so adding a collection means editing all three together
    /// with intern_GetPurchased and GetInfos.
    /// </summary>
    class dcTransactionsPhone : dcTransactions
    {
        /// <summary>
        /// Store product ids for the five level groups; they double as keys of the dictionary built
        /// in intern_GetPurchased.
        /// </summary>
        private const string sku_grp_starter = "lvlgrp_starter"; 
        private const string sku_grp_mini = "lvlgrp_mini"; 
        private const string sku_grp_advanced = "lvlgrp_advanced"; 
        private const string sku_grp_emeraldCaves = "lvlgrp_emeraldcaves"; 
        private const string sku_grp_diamondMines = "lvlgrp_diamondmines"; 

        /// <summary>
        /// Product id of the extras item, which is bought and consumed rather than kept.
        /// </summary>
        private const string sku_extras = "abc";

        /// <summary>
        /// Guid.ToString() yields the lowercase hyphenated form, which matches the literals below;
        /// any other GUID yields an empty string, which callers treat as not a known collection.
        /// </summary>
        private string Guid2Sku(Guid itemGuid)
        {
            switch (itemGuid.ToString())
            {
                case "e767af32-c419-4671-9078-af245db628a9":
                    return sku_grp_starter;
                case "516e644c-dec1-47ee-856e-f193f25ac705" :
                    return sku_grp_mini;
                case "6cd6d326-b240-4bf7-8840-e0f6fc0c598c" :
                    return sku_grp_advanced;
                case "310c3b13-6c8c-42b9-ba11-464e7edd17ee" :
                    return sku_grp_emeraldCaves;
                case "9ebd414d-1aab-4ec3-a7c5-9d8c4b5ee660" :
                    return sku_grp_diamondMines;
            }
            return string.Empty;
        }

        /// <summary>
        /// Inverse of Guid2Sku, used to turn product ids returned by the store back into collection
        /// GUIDs; unknown ids give an empty string and are skipped by the caller.
        /// </summary>
        private string Sku2Guid(string sku)
        {
            switch (sku)
            {
                case sku_grp_starter:
                    return "e767af32-c419-4671-9078-af245db628a9";
                case sku_grp_mini:
                    return "516e644c-dec1-47ee-856e-f193f25ac705";
                case sku_grp_advanced:
                    return "6cd6d326-b240-4bf7-8840-e0f6fc0c598c";
                case sku_grp_emeraldCaves:
                    return "310c3b13-6c8c-42b9-ba11-464e7edd17ee";
                case sku_grp_diamondMines:
                    return "9ebd414d-1aab-4ec3-a7c5-9d8c4b5ee660";
            }
            return string.Empty;
        }


        /// <summary>
        /// Runs the purchase in the background and returns immediately, so any event from the task
        /// arrives later on a thread-pool thread.
        /// </summary>
        internal override void BuyExtras()
        {
            Task.Run(async () =>
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    bool connected = await billing.ConnectAsync();
                    // Turning a failed connection into an exception routes it to the catch blocks
                    // while the finally block still disconnects.
                    if (!connected)
                        throw new Exception();
                    var purchase = await billing.PurchaseAsync(sku_extras, ItemType.InAppPurchase);
                    if (purchase != null)
                    {
                        if (purchase.State == PurchaseState.Purchased)
                        {
                            // Consume the purchase
                            bool consumed = await CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken);
                            if (consumed)
                            {
                                OnExtrasBought?.Invoke(this, new TransactionEventArgs(TransactionError.Purchased));
                            }
                        }
                    }
                }
                catch (InAppBillingPurchaseException)
                {
                }
                catch (Exception)
                {
                }
                finally
                {
                    await billing.DisconnectAsync();
                }
            });

            OnExtrasBought?.Invoke(this, new TransactionEventArgs(TransactionError.CouldNotConnect));
        }

        /// <summary>
        /// Raises OnCollectionBought exactly once per call, from a background thread, with
        /// Purchased, notPurchased or CouldNotConnect, always carrying the requested GUID back.
        /// </summary>
        internal override void BuyCollection(Guid itemGuid)
        {
            Task.Run(async () =>
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    bool connected = await billing.ConnectAsync();
                    if (!connected)
                        throw new Exception();
                    // A GUID with no product id skips the store call entirely and reports
                    // notPurchased rather than an error.
                    string productId = Guid2Sku(itemGuid);
                    if (!string.IsNullOrEmpty(productId))
                    {
                        var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase);
                        if (purchase != null)
                        {
                            // A Restored state means the store already holds the purchase, so it
                            // counts as owned without a second acknowledgement.
                            if (purchase.State == PurchaseState.Purchased || purchase.State == PurchaseState.Restored)
                            {
                                // Acknowledge new purchases; restored ones already are
                                bool consumed = purchase.State == PurchaseState.Purchased ? await billing.AcknowledgePurchaseAsync(purchase.PurchaseToken) : true;
                                if (consumed)
                                    OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.Purchased, itemGuid));
                                else
                                    OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.notPurchased, itemGuid));
                            }
                            else
                                OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.notPurchased, itemGuid));
                        }
                        else
                            OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.notPurchased, itemGuid));
                    }
                    else
                        OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.notPurchased, itemGuid));
                }
                catch (InAppBillingPurchaseException)
                {
                    // Both billing errors and the failed-connection exception are reported as
                    // CouldNotConnect, so the caller cannot tell a cancelled or declined purchase
                    // apart from a connection problem.
                    OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, itemGuid));
                }
                catch (Exception)
                {
                    OnCollectionBought?.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, itemGuid));
                }
                finally
                {
                    await billing.DisconnectAsync();
                }
            });
        }

        /// <summary>
        /// Looks up ownership of one collection through intern_GetPurchased; for a GUID with no
        /// product id the task ends without raising any event.
        /// </summary>
        internal override void CheckCollectionBought(Guid itemGuid)
        {
            Task.Run(async () =>
            {
                try
                {
                    string productId = Guid2Sku(itemGuid);
                    if (!string.IsNullOrEmpty(productId))
                    {
                        Dictionary<string, bool> purchased = await intern_GetPurchased();
                        // The dictionary is pre-seeded with every known product id, so this key
                        // check only fails for ids added to Guid2Sku but not to
                        // intern_GetPurchased.
                        if (purchased.ContainsKey(productId))
                            OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[productId] ? TransactionError.Purchased : TransactionError.notPurchased, itemGuid));
                        else
                            OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.notPurchased, itemGuid));
                    }
                }
                catch
                {
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, itemGuid));
                }
            });
        }

        /// <summary>
        /// Raises five OnCollectionChecked events, one per collection, in a fixed order, either
        /// with each ownership result or all with CouldNotConnect if intern_GetPurchased throws.
        /// </summary>
        internal override void CheckCollectionsBought()
        {
            Task.Run(async () =>
            {
                try
                {
                    Dictionary<string, bool> purchased = await intern_GetPurchased();
                    // Direct indexing is safe here because intern_GetPurchased always adds all
                    // five keys before touching the store.
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[sku_grp_starter] ? TransactionError.Purchased : TransactionError.notPurchased, new Guid("e767af32-c419-4671-9078-af245db628a9")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[sku_grp_mini] ? TransactionError.Purchased : TransactionError.notPurchased, new Guid("516e644c-dec1-47ee-856e-f193f25ac705")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[sku_grp_advanced] ? TransactionError.Purchased : TransactionError.notPurchased, new Guid("6cd6d326-b240-4bf7-8840-e0f6fc0c598c")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[sku_grp_emeraldCaves] ? TransactionError.Purchased : TransactionError.notPurchased, new Guid("310c3b13-6c8c-42b9-ba11-464e7edd17ee")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(purchased[sku_grp_diamondMines] ? TransactionError.Purchased : TransactionError.notPurchased, new Guid("9ebd414d-1aab-4ec3-a7c5-9d8c4b5ee660")));
                }
                catch
                {
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, new Guid("e767af32-c419-4671-9078-af245db628a9")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, new Guid("516e644c-dec1-47ee-856e-f193f25ac705")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, new Guid("6cd6d326-b240-4bf7-8840-e0f6fc0c598c")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, new Guid("310c3b13-6c8c-42b9-ba11-464e7edd17ee")));
                    OnCollectionChecked.Invoke(this, new TransactionGuidEventArgs(TransactionError.CouldNotConnect, new Guid("9ebd414d-1aab-4ec3-a7c5-9d8c4b5ee660")));
                }
            });
        }

        /// <summary>
        /// Builds an ownership map with every known collection set to false, then sets true for
        /// each store purchase in Purchased or Restored state whose product id is in the map. For
        /// example, if the store returns lvlgrp_mini as Purchased plus some unrelated product, only
        /// the lvlgrp_mini key becomes true. There is no catch here: connection or store failures
        /// propagate to the caller after the finally block disconnects.
        /// </summary>
        private async Task<Dictionary<string, bool>> intern_GetPurchased()
        {
            Dictionary<string, bool> purchased = new Dictionary<string, bool>(5);
            purchased.Add(sku_grp_starter, false);
            purchased.Add(sku_grp_mini, false);
            purchased.Add(sku_grp_advanced, false);
            purchased.Add(sku_grp_emeraldCaves, false);
            purchased.Add(sku_grp_diamondMines, false);

            var billing = CrossInAppBilling.Current;
            try
            {
                bool connected = await billing.ConnectAsync();
                if (!connected)
                    throw new Exception();
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                foreach (var m in purchases)
                {
                    if (m.State == PurchaseState.Purchased || m.State == PurchaseState.Restored)
                    {
                        if (!string.IsNullOrEmpty(m.ProductId))
                        {
                            // Purchases of products outside the five collections, such as the
                            // extras item, are ignored.
                            if (purchased.ContainsKey(m.ProductId))
                            {
                                purchased[m.ProductId] = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return purchased;
        }

        /// <summary>
        /// Unknown GUIDs are ignored and produce no event.
        /// </summary>
        internal override void GetInfo(Guid itemGuid)
        {
            string productId = Guid2Sku(itemGuid);
            if (!string.IsNullOrEmpty(productId))
            {
                intern_GetInfo(new string[] { productId });
            }
        }
        /// <summary>
        /// Requests store details for all five collections in a single query.
        /// </summary>
        internal override void GetInfos()
        {
            intern_GetInfo(new string[] { sku_grp_starter, sku_grp_mini, sku_grp_advanced, sku_grp_emeraldCaves, sku_grp_diamondMines });
        }

        /// <summary>
        /// On success, raises one OnGetInfo per item the store returns, with status Purchased used
        /// to mark retrieved info. On any failure, raises one CouldNotConnect event with empty
        /// strings and a zero price for each requested id that maps to a GUID.
        /// </summary>
        private void intern_GetInfo(string[] productIds)
        {
            Task.Run(async () =>
            {
                var billing = CrossInAppBilling.Current;
                try
                {
                    bool connected = await billing.ConnectAsync();
                    if (!connected)
                        throw new Exception();
                    var items = await billing.GetProductInfoAsync(ItemType.InAppPurchase, productIds);
                    foreach (var item in items)
                    {
                        string guid = Sku2Guid(item.ProductId);
                        if(!string.IsNullOrEmpty(guid))
                            OnGetInfo?.Invoke(this, new TransactionGuidInfoEventArgs(TransactionError.Purchased, new Guid(guid), item.Name, item.Description, item.LocalizedPrice, item.CurrencyCode, item.MicrosPrice));
                    }
                    // Returning here still runs the finally block, and it skips the fallback loop
                    // that follows the try statement.
                    return;
                }
                catch (InAppBillingPurchaseException)
                {
                }
                catch (Exception)
                {
                }
                finally
                {
                    await billing.DisconnectAsync();
                }
                // Reached only when the try block threw, because both catch blocks swallow the
                // error and fall through to here.
                foreach (string pi in productIds) {
                    string guid = Sku2Guid(pi);
                    if (!string.IsNullOrEmpty(guid))
                        OnGetInfo?.Invoke(this, new TransactionGuidInfoEventArgs(TransactionError.CouldNotConnect, new Guid(guid), string.Empty, string.Empty, string.Empty, string.Empty, 0));
                }
            });
        }
    }
}
