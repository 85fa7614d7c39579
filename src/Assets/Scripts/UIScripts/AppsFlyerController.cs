using System.Collections.Generic;
using CalroRex.Analytics;

/// <summary>
/// Attribution reports (AppsFlyer): a completed purchase goes out as an analytics event.
/// </summary>
public static class AppsFlyerController
{
    public static void Purchase(string productId, string category, string price)
    {
        var args = new Dictionary<string, string>
        {
            { "af_content_id", productId },
            { "af_content_type", category },
            { "af_revenue", price }
        };
        CalroRexAnalytics.SendEvent("af_purchase", args);
    }
}
