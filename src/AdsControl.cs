using UnityEngine;

public class AdsControl : MonoBehaviour
{
    public static AdsControl Instance = null;

    [HideInInspector] public System.Action rewarded; // nhan thuong

    private int countAds;



    private void Awake()
    {

        // Keeps the first instance; any later copy destroys its own GameObject.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        countAds = 0;
    }
    public bool IsReady()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }
    public bool IsReadySkip()
    {
        return IronSource.Agent.isInterstitialReady();
    }
    // Start is called before the first frame update
    void Start()
    {

        InitAds();
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
    }

    private void InitAds()
    {

        IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY", IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL);
        IronSource.Agent.shouldTrackNetworkState(true);
        IronSource.Agent.validateIntegration();
        // The method is found by its name string, so renaming InitInter without updating it stops
        // the first interstitial load with no compile error. The load runs 3 seconds after init.
        Invoke("InitInter", 3f);
    }

    private void InitInter()
    {
        IronSource.Agent.loadInterstitial();
    }
    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        // Tries the load again after 3 seconds, as after init, so a failed load is not the last.
        Invoke("InitInter", 3f);
    }
    void InterstitialAdShowSucceededEvent()
    {

    }

    void InterstitialAdShowFailedEvent(IronSourceError error)
    {

    }

    void InterstitialAdClickedEvent()
    {

    }

    void InterstitialAdClosedEvent()
    {
        // Loads the next interstitial once one closes; otherwise only the load made after init
        // could ever be shown.
        InitInter();

    }

    void InterstitialAdReadyEvent()
    {

    }

    void InterstitialAdOpenedEvent()
    {
    }



    //Invoked when the RewardedVideo ad view has opened.
    void RewardedVideoAdOpenedEvent()
    {

    }
    //Invoked when the RewardedVideo ad view is about to be closed.
    //Your activity will now regain its focus.
    void RewardedVideoAdClosedEvent()
    {

    }
    //Invoked when there is a change in the ad availability status.
    //- available - value will change to true when rewarded videos are *available. 
    //You can then show the video by calling showRewardedVideo().
    //Value will change to false when no videos are available.
    void RewardedVideoAvailabilityChangedEvent(bool available)
    {
    }
    //Invoked when the video ad starts playing. 
    void RewardedVideoAdStartedEvent()
    {

    }
    // Invoked when the video ad finishes playing. 
    void RewardedVideoAdEndedEvent()
    {


    }
    // Invoked when the user completed the video and should be rewarded. 
    // If using server-to-server callbacks you may ignore this events and wait for the callback from the  ironSource server.
    // 
    // @param placement - placement object which contains the reward data
    // 
    void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {

        // Stays null until a video has been requested through ShowReward.
        if (rewarded != null)
            rewarded();
    }
    //Invoked when the Rewarded Video failed to show
    //@param error - contains information about the failure.
    void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {

    }

    public void ShowAdUnit(int index)
    {
        // Below five unlocked normal levels no full-screen ad is shown and the counter is left
        // untouched; a missing key reads as 0, so new players stop here.
        if (PlayerPrefs.GetInt("unlocklevelnormal") < 5)
            {
                return;
            }

            // countAds starts at 0, so the first eligible call drops it to -1 and shows. The reset
            // to 2 then makes the next call skip (1) and the one after show (0), which gives every
            // second call.
            countAds--;
            if (countAds <= 0)
            {
                // The counter is reset before the removeads and readiness checks, so a call that
                // finds no ad ready still uses up its turn.
                countAds = 2;
                // Players who removed ads are only logged, and only on the calls that would have
                // shown an ad.
                if (PlayerPrefs.GetInt("removeads") == 1)
                {
                    FireBaseControl.Instance.LogEvent("show_full_ads_removeads");
                    return;
                }
                if (IronSource.Agent.isInterstitialReady())
                {

                    IronSource.Agent.showInterstitial();
                    FireBaseControl.Instance.LogEvent("show_full_ads_show");
                    // The index picks the placement label for analytics; any other value still
                    // shows the ad but logs no placement.
                    switch (index)
                    {
                        case 0:
                            FireBaseControl.Instance.LogEventAds("end_game");
                            break;
                        case 1:
                            FireBaseControl.Instance.LogEventAds("slm_to_menu");
                            break;
                        case 2:
                            FireBaseControl.Instance.LogEventAds("pause_to_menu");
                            break;

                    }
                    
                }
                else if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    FireBaseControl.Instance.LogEvent("show_full_ads_notnetwork");
                }
                else
                {
                    FireBaseControl.Instance.LogEvent("show_full_ads_notready");
                }


            }
        }



    /// <summary>
    /// show ads thuong
    /// </summary>
    /// <param name="action"></param>
    public void ShowReward(System.Action action, System.Action failed)
    {

        if (IsReady())
        {

            // The callback is stored only when a video is about to show. It replaces any earlier
            // one and is not cleared after the reward.
            rewarded = action;

            IronSource.Agent.showRewardedVideo();
            FireBaseControl.Instance.LogEvent("show_video_ads_show");
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            FireBaseControl.Instance.LogEvent("show_video_ads_notnetwork");
            // In-game states show the notice on the player UI; any other state shows it on the
            // menu, so the matching instance must exist.
            if (GameStatesControl.Instance.gameState == GameStatesControl.GameState.playing ||
                GameStatesControl.Instance.gameState == GameStatesControl.GameState.win ||
                GameStatesControl.Instance.gameState == GameStatesControl.GameState.pause ||
                GameStatesControl.Instance.gameState == GameStatesControl.GameState.gameover)
            {
                InitUIPlayerControl.Instance.notisl.Init(13);
            }
            else
            {
                MenuControl.Instance.notiEndless.Init(13);
            }
            if (failed != null)
                failed();
        }
        else
        {
            FireBaseControl.Instance.LogEvent("show_video_ads_notready");
            if (GameStatesControl.Instance.gameState == GameStatesControl.GameState.playing ||
              GameStatesControl.Instance.gameState == GameStatesControl.GameState.win ||
              GameStatesControl.Instance.gameState == GameStatesControl.GameState.pause ||
              GameStatesControl.Instance.gameState == GameStatesControl.GameState.gameover)
                {
                    InitUIPlayerControl.Instance.notisl.Init(7);
                }
                else
                {
                    MenuControl.Instance.notiEndless.Init(7);
                }
            if (failed != null)
                failed();
        }
        // Runs once per install on the first call, whether or not a video was shown, and records
        // levelnv at that moment.
        if(!PlayerPrefs.HasKey("FirstShowAds"))
        {
            PlayerPrefs.SetInt("FirstShowAds", 1);
            FireBaseControl.Instance.SetUserProperties("FireTimeShowAds", PlayerPrefs.GetInt("levelnv").ToString());
        }
        // Counts every request, including ones that found no video.
        FireBaseControl.Instance.LogEvent("show_video_ads_total");
    }
    void OnApplicationPause(bool isPaused)
    {
        // Forwards pause and resume to the SDK, which needs them to track the app's lifecycle.
        IronSource.Agent.onApplicationPause(isPaused);
    }



}
