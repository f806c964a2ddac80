using UnityEngine;

//this is a test script to test each functionality of the mopub plugin
//this is not a script which is intended as a use case of any kind
//it is not intended for use in the production environment
// it is just to provide sort of testing facilities for the plugin
//
public class MopubTestingScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		//shows logs in the unity console
		//to provide debugging help to developers
		MoPubAds.showLogs(true);
	}

	// Update is called once per frame
	void Update () {
	
	}

	//call this to create a new banner object
	public void createBanner()
	{
		// Uses the plugin's own banner ad unit id rather than a caller-supplied one, and pins the
		// banner to the bottom centre.
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.BOTTOM_CENTER);
	}

	//destroys the banner created
	public void destroyBanner()
	{
		MoPubAds.destroyBanner();
	}

	public void hideBanner(bool hide)
	{
		MoPubAds.hideBanner ();
	}

	public void loadInterstitial(string adUnit)
	{
		// Loads the full-screen ad for the caller's ad unit.
		MoPubAds.loadAd(adUnit);
	}

	public void showInterstitial(string adUnit)
	{
		MoPubAds.showAd(adUnit);
	}
}
