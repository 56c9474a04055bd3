// Stand-in for the maker's Vungle wrapper (VungleAdsHandler): rewarded videos. Not Vungle: the
// played video is printed; it plays from its cache, online or not.
public class VungleAdsHandler : ServiceStandIn<VungleAdsHandler>
{
    public bool ShowRewardAd()
    {
        Say("[ad] Vungle rewarded video watched");
        AdsManager.Instance.VideoRewardSuccess();
        return true;
    }
}
