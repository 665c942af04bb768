// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). It serves test ads: every request
// is filled at once, and showing an ad prints which ad is on screen.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class Reward : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("[ad] banner on screen");
        }

        public void Destroy()
        {
            Debug.Log("[ad] banner removed");
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Destroy()
        {
            loaded = false;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("[ad] interstitial on screen");
            }
        }
    }

    // One for the whole program, as the SDK's.
    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable CS0067 // a test ad never fails to load and never leaves the app
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            // OnAdLoaded fires inside LoadAd, where the SDK raises it later, once loading
            // finishes.
            Raise(OnAdLoaded, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Debug.Log("[ad] rewarded video on screen");
            // Opening, started, rewarded and closed all fire within Show, in that order, and the
            // reward always comes; the SDK raises them while the video plays and closes.
            Raise(OnAdOpening, EventArgs.Empty);
            Raise(OnAdStarted, EventArgs.Empty);
            Raise(OnAdRewarded, new Reward());
            Raise(OnAdClosed, EventArgs.Empty);
        }

        // Each event on its own: a handler that throws is printed and the next event still comes.
        void Raise<T>(EventHandler<T> handler, T args)
        {
            try
            {
                if (handler != null)
                    handler(this, args);
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
        }
    }
}
