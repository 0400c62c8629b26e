/*
 * Keeps one persistent instance across scene loads that sets 60 fps and starts ads once. The first
 * Awake sets the static created flag and survives loads. By platform and system language it either
 * initializes ADGUnitySDK or requests a bottom banner through RequestBannerDefo, then caches a
 * Chartboost interstitial. Any later copy destroys its own GameObject.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class Commonobjs : MonoBehaviour {

	/// <summary>
	/// Static, so it stays set across scene loads; that is what makes later copies destroy
	/// themselves.
	/// </summary>
	private static bool created;

	public static GameObject commons = null;

	public string ios_Banner = "YOUR_IOS_BANNER_AD_UNIT_ID";
	public string Android_Banner = "YOUR_ANDROID_BANNER_AD_UNIT_ID";

	private BannerView bannerView;

	void Awake(){  

		Application.targetFrameRate  = 60;
		if (!created) {
			DontDestroyOnLoad(this); 
			created = true;

            if (Application.platform == RuntimePlatform.Android)
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    ADGUnitySDK.initADG();
                }
                else {
                   
                    RequestBannerDefo();
                }
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On iOS, iPads always get the banner whatever the language; other devices use the
                // same Japanese/other split as Android.
                if (SystemInfo.deviceModel.Contains("iPad"))
                {
                   
                    RequestBannerDefo();


                }
                else
                {

                    if (Application.systemLanguage == SystemLanguage.Japanese)
                    {
                        ADGUnitySDK.initADG();
                    }
                    else
                    {

                        RequestBannerDefo();
                    }
                }
            }

            Chartboost.cacheInterstitial(CBLocation.HomeScreen);
		} else { 
			Destroy(gameObject); 
		} 
	} 



    // 広告読み込み成功
    private void ADGReceiveAd(string msg)
    {
    }

    // 広告読み込み失敗
    private void ADGFailedToReceiveAd(string msg)
    {

        // On a failed load, asks ADGUnitySDK to load again.
        ADGUnitySDK.loadADG();

    }


    void ChartboostView() {

        Chartboost.showInterstitial(CBLocation.HomeScreen);
    }



   

	void RequestBannerDefo()
	{
		// Any platform other than iOS gets the Android unit ID.
		string adUnitId = Application.platform == RuntimePlatform.IPhonePlayer ? ios_Banner : Android_Banner;

		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		AdRequest request = new AdRequest.Builder().Build();

		this.bannerView.LoadAd(request);
	}


}
