// A stand-in for the ad service: no ad network here, so it only says that an ad was shown.
public static class AdMediator
{
	public static void showInterstitial() { UnityEngine.Debug.Log("AdMediator: an interstitial ad was shown"); }
}
