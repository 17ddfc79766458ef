// Stand-ins for the ad services (an ads SDK and the wrappers around it): no ad is shown or fetched.
// Interstitials asked for are counted, unless ads were removed; a rewarded video counts as watched.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void showRewardedVideoWithOption(Action onRewarded)
    {
        onRewarded();
    }
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void LoadRewarded(int sceneIndex)
    {
    }
}

public class SolidAdTypes
{
    public enum ADTYPE { MADZINTERSTITIL }
}

public static class ConsoliGSSUtills
{
    public static int adsShown;

    public static void showAd(SolidAdTypes.ADTYPE type)
    {
        if (!ConsoliPELDERIXUtills.adsRemoved)
            adsShown++;
    }
}

public static class ConsoliPELDERIXUtills
{
    public static bool adsRemoved;

    public static void removeAds()
    {
        adsRemoved = true;
    }
}
