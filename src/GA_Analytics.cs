using UnityEngine;
using GameAnalyticsSDK;

public static class GA_Analytics
{

    /// <summary>
    /// Tracks the current screen.
    /// </summary>
    /// <param name="ScreenName">Screen name.</param>
    public static void LogScreen(string ScreenName)
    {
        // Every screen shares the "LogScreen" prefix, so "Garage" is sent as "LogScreen:Garage".
        GameAnalytics.NewDesignEvent("LogScreen:" + ScreenName);

    }

    public static void LogEvent(string EventType, string EventName, int Value)
    {
        // Joins parts with colons, so "Coins", "Earn", 5 becomes "Coins:Earn:5"; colons inside
        // EventType or EventName would add extra levels.
        GameAnalytics.NewDesignEvent(EventType + ":" + EventName + ":" + Value.ToString());
    }

    /// <summary>
    /// Gameplay start event.
    /// </summary>
    /// <param name="currentLevel">Current level.</param>
    public static void GamePlayStart(int currentLevel)
    {
        // The level number goes both as the third progression name and as the score, so level 3 is
        // "GamePlay:level:3" with score 3.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "GamePlay", "level", currentLevel.ToString(), currentLevel);
    }
    /// <summary>
    /// Gameplay complete event.
    /// </summary>
    /// <param name="currentLevel">Current level.</param>
    public static void GamePlayComplete(int currentLevel)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "GamePlay", "level", currentLevel.ToString(), currentLevel);
    }
    /// <summary>
    /// Gameplay fail event.
    /// </summary>
    /// <param name="currentLevel">Current level.</param>
    public static void GamePlayFail(int currentLevel)
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "GamePlay", "level", currentLevel.ToString(), currentLevel);
    }

    /// <summary>
    /// Adds the virtual currency.
    /// </summary>
    /// <param name="currencyType">Currency type.</param>
    /// <param name="amountToAdd">Amount to add.</param>
    /// <param name="sourceType">Source type.</param>
    public static void AddVirtualCurrency(string currencyType, float amountToAdd, string sourceType)
    {
        // Source flow records a gain; the item id is always sent empty, so only the source type
        // separates gains.
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, currencyType, amountToAdd, sourceType, string.Empty);
    }


    /// <summary>
    /// Removes the virtual currency.
    /// </summary>
    /// <param name="currencyType">Currency type.</param>
    /// <param name="amountToRemove">Amount to remove.</param>
    /// <param name="itemCategory">Item category.</param>
    /// <param name="itemName">Item name.</param>
    public static void RemoveVirtualCurrency(string currencyType, float amountToRemove, string itemCategory, string itemName)
    {
        // Sink flow records spending, with the item category and name given by the caller.
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, currencyType, amountToRemove, itemCategory, itemName);
    }
}
