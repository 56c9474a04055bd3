// Stand-in for the maker's Facebook wrapper (FacebookHandler): sharing. Not Facebook: the share is
// printed and reported finished at once.
using UnityEngine;

public class FacebookHandler : ServiceStandIn<FacebookHandler>
{
    public void Share()
    {
        Say("[share] " + Application.productName + " shared");
        AdsManager.Instance.ShareCallback();
    }
}
