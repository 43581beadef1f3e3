// Stand-in for the GameAnalytics service (analytics is not rebuilt): prints each event it is sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize() => Debug.Log("[analytics] initialize");
        public static void NewDesignEvent(string eventName) => Debug.Log("[analytics] " + eventName);
        public static void NewDesignEvent(string eventName, float eventValue) => Debug.Log($"[analytics] {eventName} {eventValue}");

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) =>
            Debug.Log($"[analytics] {flowType} {currency} {amount} {itemType} {itemId}");
    }
}
