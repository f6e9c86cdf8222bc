using Firebase.Analytics;
using UnityEngine;

public class FireBaseControl : MonoBehaviour
{
    public static FireBaseControl Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void LogEvent(string name)
    {
        FirebaseAnalytics.LogEvent(name);
    }

    /// <summary>
    /// Logs where an ad, or the reward it pays, was used.
    /// </summary>
    public void LogEventAds(string placement)
    {
        FirebaseAnalytics.LogEvent("ads_placement", "placement", placement);
    }

    public void SetUserProperties(string name, string value)
    {
        FirebaseAnalytics.SetUserProperty(name, value);
    }
}
