// Stand-in for the game's ads service (MyAdsManager): no ad is shown; it keeps only what the scripts ask of it.
public static class MyAdsManager {
	public static bool bannerShown;
	public static int numAdsShow;

	public static void ShowBanner(){ bannerShown = true; }
	public static void HideBanner(){ bannerShown = false; }
	public static void ShowInterStitial(){ numAdsShow++; }
	public static int GetNumAdsShow(){ return numAdsShow; }
}
