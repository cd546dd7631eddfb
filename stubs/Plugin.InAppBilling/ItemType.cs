// Stand-in for the in-app billing plug-in (not served here): the kind of item bought.
namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase }
}
