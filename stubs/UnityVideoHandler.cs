// Stand-in for the maker's Unity Ads wrapper (UnityVideoHandler): rewarded and skippable videos.
// Not Unity Ads: a played video is printed; nothing fills offline.
public class UnityVideoHandler : ServiceStandIn<UnityVideoHandler>
{
    /// <summary>Plays a rewarded video and rewards it; false when none can play.</summary>
    public bool ShowRewardedAd()
    {
        if (!Online) { Say("[ad] Unity rewarded video: none offline"); return false; }
        Say("[ad] Unity rewarded video watched");
        AdsManager.Instance.VideoRewardSuccess();
        return true;
    }

    public bool ShowSkippableAd()
    {
        if (!Online) { Say("[ad] Unity skippable video: none offline"); return false; }
        Say("[ad] Unity skippable video shown");
        return true;
    }
}
