// Stand-in for the in-app billing plug-in (not served here): only the members that
// dcTransactionsPhone calls. There is no store behind it: it answers unpaid. A purchase never
// completes, the store lists no products, and the purchases it finds are only those that a
// test's own call to MarkPurchased has made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public class InAppBillingImplementation
    {
        readonly List<InAppBillingPurchase> fPurchases = new List<InAppBillingPurchase>();

        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// No payment can be made here, so no purchase comes back.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            return Task.FromResult<InAppBillingPurchase>(null);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (fPurchases)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(fPurchases.ToList());
        }

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            return Task.FromResult(Enumerable.Empty<InAppBillingProduct>());
        }

        /// <summary>
        /// Consuming takes the purchase away, so the product can be bought again.
        /// </summary>
        public Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            lock (fPurchases)
                return Task.FromResult(fPurchases.RemoveAll(p => p.ProductId == productId && p.PurchaseToken == purchaseToken) > 0);
        }

        public Task<bool> AcknowledgePurchaseAsync(string purchaseToken)
        {
            lock (fPurchases)
                return Task.FromResult(fPurchases.Any(p => p.PurchaseToken == purchaseToken));
        }

        /// <summary>
        /// For tests only: records the product as bought, as a completed payment would.
        /// </summary>
        public InAppBillingPurchase MarkPurchased(string productId)
        {
            InAppBillingPurchase purchase = new InAppBillingPurchase
            {
                ProductId = productId,
                PurchaseToken = Guid.NewGuid().ToString(),
                State = PurchaseState.Purchased
            };
            lock (fPurchases)
                fPurchases.Add(purchase);
            return purchase;
        }
    }
}
