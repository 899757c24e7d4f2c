// A plain stand-in of the ads manager that SimpleGUI calls, not the ad service: it shows no ads,
// it keeps what would be on screen and counts the Unity Ads videos shown.
public class AdsManager {

	static readonly AdsManager shared = new AdsManager ();
	public bool banner;
	public bool heyzapInterstitial;
	public bool admobInterstitial;
	public int unityAdsShown;

	public static AdsManager SharedObject () { return shared; }
	public void ShowBanner () { banner = true; }
	public void HideBanner () { banner = false; }
	public void ShowHeyzapInterstitial () { heyzapInterstitial = true; }
	public void HideHeyzapInterstitial () { heyzapInterstitial = false; }
	public void HideAdmobInterstitial () { admobInterstitial = false; }
	public void ShowUnityADS () { unityAdsShown++; }
}
