// Stand-in for the in-app billing plug-in (not served here): the states of a purchase that
// dcTransactionsPhone tells apart.
namespace Plugin.InAppBilling
{
    public enum PurchaseState { Purchased, Restored }
}
