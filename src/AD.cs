/*
 * Runs the game's AdMob ads. Start loads the saved ad count, initialises the SDK and requests a
 * bottom banner, a rewarded video and an interstitial. The rewarded video is a shared singleton:
 * its events are wired to this component's handlers in Start and unwired in OnDestroy. A finished
 * video either adds to the ad count or revives the crashed car, depending on which Show method
 * last set CarB. The video is requested again after a close, a failed load or a revive, and the
 * navigation methods destroy the banner before switching screens.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
/// <summary>
/// Attribute with no state; its constructor ignores the type it is given.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class AD : MonoBehaviour
{
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitial;
    /// <summary>
    /// Count of rewarded videos watched from the car button, loaded from and saved to the "ADs"
    /// preference; MenuScript.Reset sets it back to 0.
    /// </summary>
    public static int ads;
    /// <summary>
    /// Records which button started the current rewarded video (true for the car button, false for
    /// revive) so the reward handler knows what to pay.
    /// </summary>
    public static bool CarB;
    /// <summary>
    /// Rewarded video load state: 0 until the first event, 1 after a load succeeds, 2 after a load
    /// fails.
    /// </summary>
    public static int videoOn;
    // Start is called before the first frame update
    void Start()
    {
        ads = PlayerPrefs.GetInt("ADs");
        CarB = false;
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        this.RequestBanner();
        // RewardBasedVideoAd.Instance is a singleton, so these handlers must be removed in
        // OnDestroy to stop a destroyed AD from receiving its events.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // The handlers are attached before the first load so that the load or failure event of
        // this request is not missed.
        this.RequestRewardBasedVideo();
        this.RequestInterstitial();
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        this.bannerView.LoadAd(request);
    }
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Each call builds a new InterstitialAd and overwrites the field, because a shown
        // interstitial cannot be shown again.
        this.interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();

        this.interstitial.LoadAd(request);
    }

    public void ShowRewardedAd()
    {
        // CarB must be set before Show because the reward handler reads it when the video
        // completes. If no video is loaded, nothing is shown but CarB still changes.
        CarB = false;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            Debug.Log("Rewarded ad not loaded");
        }
    }
    public void ShowRewardedAdCar()
    {
        CarB = true;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            Debug.Log("Rewarded ad not loaded");
        }
    }
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        videoOn = 1;
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        videoOn = 2;
        // Retrying at once keeps a video pending, so a failure that keeps happening repeats this
        // request on every failed load.
        this.RequestRewardBasedVideo();
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        // A video closed before it finishes also lands here, so a fresh one is requested whether
        // or not a reward was paid.
        this.RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (CarB)
        {
            // The car button only counts toward the persisted ad total; only the revive button
            // revives.
            ads += 1;
            PlayerPrefs.SetInt("ADs", ads);
            return;
        }
        // Revive path. It hides the game-over panel, points the car back up, turns merge on so
        // everything moves again, makes the car pass-through for one second, restores the idle
        // engine sound and resets the speed to its baseline.
        UIManager.instance.gameOver = true;
        UIManager.instance.panelOver.SetActive(false);
        CarController.instance.transform.rotation = Quaternion.Euler(0, 0, 180);
        GameManager.instance.merge = true;
        CarController.instance.DezactivateBoxCollider2D();
        CarController.instance.SoundRelanti();
        CarController.instance.carSpeedUp = CarController.instance.carSpeedUp2;
        // The car-button path returns before this, so it gets its next video only through the
        // close handler.
        this.RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    /// <summary>
    /// The video ad outlives the scene, so a destroyed AD stops handling its events and releases
    /// its interstitial.
    /// </summary>
    void OnDestroy()
    {
        this.interstitial.Destroy();
        this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }
    public void GameOver()
    {
        // Every navigation method destroys the banner before leaving so it is not left showing
        // after the switch.
        if (bannerView != null)
            bannerView.Destroy();
        // Show Interstitial ad if it is loaded.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // A shown interstitial is used up, so the next one is requested right after Show.
            this.RequestInterstitial();
        }
        // The Game scene reloads whether or not an interstitial was shown.
        SceneManager.LoadScene("Game");
    }
    public void PlayGameFromShop()
    {
        if (bannerView != null)
            bannerView.Destroy();
        Shop.instance.Play();
    }
    public void GoShop()
    {
        if (bannerView != null)
            bannerView.Destroy();
        MenuScript.instance.ShopOpen();
    }
    public void GoMenu()
    {
        if (bannerView != null)
            bannerView.Destroy();
        MenuScript.instance.Menu();
    }
}
