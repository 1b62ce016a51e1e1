/*
 * Owns the ad SDK for the whole game, showing and loading banners, interstitials, rewarded videos
 * and native banners. Start keeps the object across scene loads and runs initAdmob, which attaches
 * four event handlers and initializes the SDK. Other components call the public Show, Load and
 * Banner methods. The event handlers react to results: a loaded interstitial is shown at once, and
 * a finished rewarded video doubles the Gold of the current scene's Gold_C.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;
public class admobdemo : MonoBehaviour

{
     /// <summary>
     /// Refreshed every frame from the Amount-tagged object; the reward handler writes through it.
     /// </summary>
     public Gold_C gold;
  public   bool Canx;

    private string appID = "ca-app-pub-0000000000000000~0000000000";
    private string bannerID = "ca-app-pub-0000000000000000/0000000001";
    private string interstitialID = "ca-app-pub-0000000000000000/0000000002";

   public string videoID = "ca-app-pub-0000000000000000/0000000003";
    private string nativeBannerID = string.Empty;





    public Admob ad;

    void Start ()
	{
// Keeping this object across scenes lets BannerC and DestBC find it by the Admob tag in any scene.
Object.DontDestroyOnLoad (gameObject);


        initAdmob ();
	}

    void Update() 
    {
     
        // Each scene this object lives in needs an Amount-tagged object with Gold_C, or this
        // lookup throws.
        gold = GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>();
    }

    private void initAdmob ()
	{
		appID = "ca-app-pub-0000000000000000~0000000000";
		bannerID = "ca-app-pub-0000000000000000/0000000001";
		interstitialID = "ca-app-pub-0000000000000000/0000000002";
       videoID = "ca-app-pub-0000000000000000/0000000003";
        
        nativeBannerID = "ca-app-pub-0000000000000000/0000000004";


        // The handlers are attached before the SDK is initialized, and the singleton is used for
        // every ad call.
        ad = Admob.Instance ();
		ad.bannerEventHandler += onBannerEvent;
		ad.interstitialEventHandler += onInterstitialEvent;
		ad.rewardedVideoEventHandler += onRewardedVideoEvent;
		ad.nativeBannerEventHandler += onNativeBannerEvent;

		//init Admob
		ad.initSDK (appID);

		// Only the banner and interstitial IDs go to initAdmob; rewarded videos pass videoID on
		// each load.
		ad.initAdmob (bannerID, interstitialID);
        

		Debug.Log("admob inited -------------" + appID);
	}

    public void ShowVideo() 
    {
        if (ad.isInterstitialReady())
        {
            ad.showInterstitial();
        }
        else
        {
            // Loading is enough to show the ad, since onInterstitialEvent shows it as soon as
            // onAdLoaded arrives.
            ad.loadInterstitial();
        }
    }

    public void ShowRewardedVideo() 

        
    
    {
       

        // The gold is doubled by onRewardedVideoEvent once the video has been watched.
        if (ad.isRewardedVideoReady())
        {
            ad.showRewardedVideo();
        }
        else
        {
            // A rewarded load is not followed by an automatic show, so a later call must show the
            // video.
            ad.loadRewardedVideo(videoID);
        }
    }
    public void LoadRewardedVideo()
    {
        ad.loadRewardedVideo(videoID);
    }
    public void LoadVideo()
    {
        // Any interstitial load, including this preload, ends with the ad shown once onAdLoaded
        // fires.
        ad.loadInterstitial();
    }


    public void LoadBanner()
    {
        // The banner is named defaultBanner; DestroyBanner removes it along with any other
        // banners.
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }
    public void DestroyBanner() 
    {
        Admob.Instance().removeAllBanner();
    }
    void OnGUI()
	{
		// GUI.Button returns true only in the frame its button is clicked; each block repeats a
		// public method or shows and removes a named banner.
		if (GUI.Button (new Rect (0, 0, 0, 0), "showInterstitial")) {
			Debug.Log("touch inst button -------------");
			if (ad.isInterstitialReady ()) {
				ad.showInterstitial();
			} else {
				ad.loadInterstitial();
			}
        }

        if (GUI.Button(new Rect(0, 0, 0, 0), "showRewardVideo"))
        {
            Debug.Log("touch video button -------------");
            if (ad.isRewardedVideoReady())
            {
                ad.showRewardedVideo();
            }
            else
            {
                ad.loadRewardedVideo(videoID);
            }
        }

        if (GUI.Button (new Rect (0, 0, 0, 0), "showbanner")) {
			Admob.Instance ().showBannerRelative (AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
		}
		if (GUI.Button (new Rect (0, 0, 0, 0), "showbannerABS")) {
			Admob.Instance ().showBannerAbsolute (AdSize.Banner, 20, 300, "defaultBanner"); // w 320, h 50
		}
		if (GUI.Button (new Rect (0, 0, 0, 0), "removebanner")) {
			Admob.Instance ().removeBanner ("defaultBanner");
		}
		if (GUI.Button (new Rect (0, 0, 0, 0), "showNative")) {
			// nativeBannerID has a value only after initAdmob has run.
			Admob.Instance ().showNativeBannerRelative(new AdSize (320, 100), AdPosition.BOTTOM_CENTER, 0, nativeBannerID, "defaultNativeBanner");
		}
		if (GUI.Button (new Rect (0, 0, 0, 0), "showNativeABS")) {
			Admob.Instance ().showNativeBannerAbsolute(new AdSize (-1, 132), 20, 300, nativeBannerID, "defaultNativeBanner");
		}
		if (GUI.Button (new Rect (0, 0, 0, 0), "removeNative")) {
			Admob.Instance ().removeNativeBanner ("defaultNativeBanner");
		}
	}

	private void onInterstitialEvent(string eventName, string msg)
	{
		Debug.Log ("handler onAdmobEvent---" + eventName + "   " + msg);
		if (eventName == AdmobEvent.onAdLoaded) {
			// This shows every loaded interstitial, whether the load came from ShowVideo,
			// LoadVideo or OnGUI.
			Admob.Instance().showInterstitial();

		}
	}

	private void onBannerEvent(string eventName, string msg)
	{
		Debug.Log ("handler onAdmobBannerEvent---" + eventName + "   " + msg);
	}

	private void onRewardedVideoEvent(string eventName, string msg)
	{
		Debug.Log("handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
		// Doubles the gold for a watched video: 150 becomes 300, and 0 stays 0.
		if (eventName == AdmobEvent.onRewarded) {
			// gold holds whatever Update last found, so the reward goes to the current scene's
			// Gold_C.
			gold.Gold += gold.Gold;
		}
	}

	private void onNativeBannerEvent(string eventName, string msg)
	{
		Debug.Log("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);
	}
}
