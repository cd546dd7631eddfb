// Stand-in for the in-app billing plug-in (not served here): only the members that
// dcTransactionsPhone calls. Current is the one billing service of the program.
namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();
    }
}
