// Stand-in for the in-app billing plug-in (not served here): a purchase, with only the members
// that dcTransactionsPhone reads.
namespace Plugin.InAppBilling
{
    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
    }
}
