using UnityEngine;

/// <summary>
/// Other scripts raise these static flags and Update turns each one into a single call into the
/// Android activity.
/// </summary>
public class JavaCalls : MonoBehaviour {

	public static bool showBannerAds = false;	
	public static bool hideBannerAds;
	public static bool showInterstitialAds;
	public static bool isInterstitialAdShowing;
	
	// Use this for initialization
	void  Start (){
		// Requests a banner once when this object starts.
		showBannerAds = true;
	}
	
	// Update is called once per frame
	void  Update (){
        if(showBannerAds){
			print("show banner");
            // The flag is cleared before the call so the call is made once per request.
            showBannerAds=false;
            CallJavaShowBannerAds(true);
        }
        if(hideBannerAds){
			print("hide banner");
            hideBannerAds=false;
            CallJavaShowBannerAds(false);
        }
        // An interstitial is requested once each time a flag is raised, for example by Truck on
        // success or failure.
        if(showInterstitialAds){
			print("Show Interstitial Ad");
            showInterstitialAds =  false;
          	CallJavaShowInterstitialAds();
        }
}
	
    void CallJavaShowBannerAds(bool isShow){
		// The code below will call java code
	    using(AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
	    	using(AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				// The activity class must expose a static callShowBannerAd(boolean); otherwise the
				// call fails at runtime.
				jo.CallStatic("callShowBannerAd",isShow);// if has parameter, add it accordingly in parenthesis		
			}
		}
	}
	
	void CallJavaShowInterstitialAds(){  
		// The code below will call java code
	    using(AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
	    	using(AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.CallStatic("callShowInterstitialAd");// if has parameter, add it accordingly in parenthesis		
			}
		}
	}
}
