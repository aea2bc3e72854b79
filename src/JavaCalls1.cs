/*
 * Forwards ad requests to Android Java code: setting a static flag asks for a call, and the next
 * Update clears the flag and makes the matching static call through the current activity. Start
 * queues one banner show.
 */
using UnityEngine;

public class JavaCalls1 : MonoBehaviour {

	public static bool showBannerAds = false;	
	public static bool hideBannerAds;
	public static bool showInterstitialAds;
	public static bool isInterstitialAdShowing;
	
	// Use this for initialization
	void  Start (){
		showBannerAds = true;
	}
	
	// Update is called once per frame
	void  Update (){
        if(showBannerAds){
			print("show banner");
            // Clearing each flag before the call makes one request give one call.
            showBannerAds=false;
            CallJavaShowBannerAds(true);
        }
        if(hideBannerAds){
			print("hide banner");
            hideBannerAds=false;
            CallJavaShowBannerAds(false);
        }
        if(showInterstitialAds){
			print("Show Interstitial Ad");
            showInterstitialAds =  false;
          	CallJavaShowInterstitialAds();
        }
	}
	
    /// <summary>
    /// True shows the banner, false hides it; the value is passed to callShowBannerAd as it is.
    /// </summary>
    void CallJavaShowBannerAds(bool isShow){
		// The code below will call java code
	    using(AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
	    	using(AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.CallStatic("callShowBannerAd",isShow);
			}
		}
	}
	
	void CallJavaShowInterstitialAds(){  
		// The code below will call java code
	    using(AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
	    	using(AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.CallStatic("callShowInterstitialAd");
			}
		}
	}
}
