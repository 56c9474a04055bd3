// Stand-in for the maker's AdMob wrapper (AdmobHandler): interstitials and rewarded videos.
// Not AdMob: no ad is shown; a loaded or played ad is printed, and nothing fills offline.
using System;

public class AdmobHandler : ServiceStandIn<AdmobHandler>
{
    public static event Action<bool> VideoAdLoadStatusEvent;
    bool interstitialLoaded;

    public void RequestInterstitial()
    {
        interstitialLoaded = Online;
        Say(interstitialLoaded ? "[ad] AdMob interstitial loaded" : "[ad] AdMob interstitial not loaded: offline");
    }

    /// <summary>Shows the loaded interstitial; false when none is loaded.</summary>
    public bool ShowIntersitial()
    {
        if (!interstitialLoaded) { Say("[ad] AdMob interstitial: none loaded"); return false; }
        interstitialLoaded = false;
        Say("[ad] AdMob interstitial shown");
        return true;
    }

    /// <summary>Loads a rewarded video, reports whether it loaded, and plays it to its end.</summary>
    public void RequestRewardBasedVideo()
    {
        bool loaded = Online;
        Say(loaded ? "[ad] AdMob rewarded video loaded" : "[ad] AdMob rewarded video not loaded: offline");
        VideoAdLoadStatusEvent?.Invoke(loaded);
        if (!loaded) return;
        Say("[ad] AdMob rewarded video watched");
        AdsManager.Instance.VideoRewardSuccess();
    }
}
