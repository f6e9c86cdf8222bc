// Stand-in for the ironSource ad network SDK. There is no ad network here: an ad is there when the
// device is online and the stand-in's fill setting allows, and each show prints a line.
using System;
using UnityEngine;

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();
    /// <summary>The stand-in's own: whether the network has ads to fill a request.</summary>
    public static bool fill = true;
    private bool interstitialLoaded;

    private static bool Available
    {
        get { return fill && Application.internetReachability != NetworkReachability.NotReachable; }
    }

    /// <summary>
    /// Empty in this stub; the real SDK's init starts the SDK with the app key and ad units.
    /// </summary>
    public void init(string appKey, params string[] adUnits)
    {
    }

    public void shouldTrackNetworkState(bool track)
    {
    }

    public void validateIntegration()
    {
    }

    public void loadInterstitial()
    {
        interstitialLoaded = Available;
        if (interstitialLoaded)
            IronSourceEvents.onInterstitialAdReadyEvent?.Invoke();
        else
            IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke(new IronSourceError());
    }

    public bool isInterstitialReady()
    {
        return interstitialLoaded;
    }

    public void showInterstitial()
    {
        interstitialLoaded = false;
        Console.WriteLine("ads: full-screen ad shown");
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdShowSucceededEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }

    public bool isRewardedVideoAvailable()
    {
        return Available;
    }

    /// <summary>
    /// In this stub every callback, the reward included, fires at once before this returns; the
    /// real SDK sends them later, as the video is watched and closed.
    /// </summary>
    public void showRewardedVideo()
    {
        Console.WriteLine("ads: rewarded video shown");
        IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
        IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke();
    }

    public void onApplicationPause(bool isPaused)
    {
        Console.WriteLine("ads: application " + (isPaused ? "paused" : "resumed"));
    }
}

public static class IronSourceEvents
{
    public static Action onRewardedVideoAdOpenedEvent, onRewardedVideoAdClosedEvent, onRewardedVideoAdStartedEvent, onRewardedVideoAdEndedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent, onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;
    public static Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent, onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;
}

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedVideo";
    public const string INTERSTITIAL = "interstitial";
}

public class IronSourceError
{
}

public class IronSourcePlacement
{
}
