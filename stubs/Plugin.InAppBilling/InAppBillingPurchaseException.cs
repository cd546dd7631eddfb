// Stand-in for the in-app billing plug-in (not served here): the error a failed purchase raises.
using System;

namespace Plugin.InAppBilling
{
    public class InAppBillingPurchaseException : Exception
    {
    }
}
