// Stand-in for the ConsoliAds and AdMob SDKs (ad services are not rebuilt): shows no ad, only logs
// what was asked.
using UnityEngine;

public class ConsoliAds {
	static ConsoliAds instance;
	ConsoliAds() { }
	public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }
	public void ShowInterstitial(int sceneIndex) { Debug.Log("ConsoliAds: interstitial " + sceneIndex); }
	public void ShowBanner(int sceneIndex) { Debug.Log("ConsoliAds: banner " + sceneIndex); }
	public void HideBanner() { Debug.Log("ConsoliAds: hide banner"); }
}

public class AdmobScript : MonoBehaviour { }
