using UnityEngine;
using StartApp;
using UnityEngine.Advertisements;

public class reklamlar : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC,StartAppWrapper.BannerPosition.TOP);
		// Unity Ads goes first; StartApp's full-screen ad is the fallback when none is ready.
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			StartAppWrapper.showAd ();
			StartAppWrapper.loadAd ();
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
