using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

//Ads Script (used on object in menu scene)

public class NJAdScript : MonoBehaviour {

	//Variable to count IntsLoaded - Not implemented but allows spaced out interstitials, ie every other etc
	private int IntsShown = 0;

	private BannerView bannerView;
	private InterstitialAd interstitial;
	// Failed Admob Ads flag
	private bool AdmobLoadFailed = false;
	//Disable if not using admob but other ads
	private RewardedAd rewardBasedVideo;
	
	////////////////////NON- BANNER ADS: Fill in relevant ad ID to initialize//////////////////////
	public string AndroidAppID = "";
	public string AndroidBannerID = "";
	public string AndroidInterstitialID = "";
	public string IphoneAppID = "";
	public string IphoneBannerID = "";
	public string IphoneInterstitialID = "";
	public string UnityAppIDAndroid = "";
	public string UnityAppIDIOS = "";
	//REWARDED VIDEO (for get gems, bonus ad)
	public string AndroidRewAdID = "";
	public string IphoneRewAdID = "";
	///////////////////////////////////////////////////////////////////////////////////////////////

	//Stores Ads IDs used for Testing/////
	 string TestUnitID1 = "TEST_DEVICE_ID_1";
	 string TestUnitID2 = "TEST_DEVICE_ID_2";
	 string TestUnitID3 = "TEST_DEVICE_ID_3";
	 string TestUnitID4 = "TEST_DEVICE_ID_4";
	/////////////////////////////////////
	
	
	
public MenuToMap menuToMap;

    void Start(){

		      	string AdAppID = "";

				////ADMOB INIT
				AdAppID = AndroidAppID;

				
				// Each SDK is initialised in its own try, so a failure in one still lets the other
				// start.
				try{

				MobileAds.Initialize((InitializationStatus initStatus) =>{

				});
				}catch{}

				//UNITY INIT
				AdAppID = UnityAppIDAndroid;

				try{

					Advertisement.Initialize(AdAppID);

				}catch{}

				
	}

//////Revard Ad Callbacks
public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
  {
    menuToMap.RewardedAdClosed();
   
  }

  public void HandleRewardBasedVideoRewarded(object sender, Reward args)
  {
    menuToMap.RewardedAdWatched();
  }

  public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
  {
	 Debug.Log("Failed to load or show");

  }

  public void HandleRewardBasedVideoFailedToShow(object sender, EventArgs args)
  {
    menuToMap.RewardAdFailed();
  }

	public void RequestRewardBasedVideo(){
		string AdAppID;
			
			
			AdAppID =  AndroidRewAdID;
			

				// Each request makes a new RewardedAd, and the handlers are bound to that
				// instance.
				this.rewardBasedVideo = new RewardedAd(AdAppID);

    			this.rewardBasedVideo.OnUserEarnedReward += this.HandleRewardBasedVideoRewarded;
   			this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
			this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
				this.rewardBasedVideo.OnAdFailedToShow += this.HandleRewardBasedVideoFailedToShow;
    			AdRequest request = new AdRequest.Builder().AddKeyword("game").Build();

    			this.rewardBasedVideo.LoadAd(request);

	}

	public void UserOptToWatchAd(){
		
		// RequestRewardBasedVideo must run first, since rewardBasedVideo is read here without a
		// null check.
		if(this.rewardBasedVideo.IsLoaded()){
			this.rewardBasedVideo.Show();
		}else
		{
			ShowUnityRewarded();
		}
		
	}

	/// <summary>
	/// Every path ends in a menuToMap call, so the menu always gets an outcome, even if Unity Ads
	/// throws.
	/// </summary>
	public void ShowUnityRewarded()
     {
		  try{
       if (Advertisement.IsReady("rewardedVideo"))
       {
         var options = new ShowOptions { resultCallback = HandleShowResultDouble };
         Advertisement.Show("rewardedVideo", options);
       }
	   		else{
				Debug.Log("failed 1");
				menuToMap.RewardAdFailed();
			}
		  }catch{
			Debug.Log("failed xx 2");
			menuToMap.RewardAdFailed();
		  }
     }

     public void HandleShowResultDouble(ShowResult result)
     {
         
		 // If a menuToMap callback throws, RewardAdFailed is called as well.
		 try{
       if (result == ShowResult.Finished) {
				menuToMap.RewardedAdWatched();
			}
		else if (result == ShowResult.Skipped) {
				menuToMap.RewardAdSkipped();
			}
		else if (result == ShowResult.Failed) {
				menuToMap.RewardAdFailed();
         }
		 }catch{
		 menuToMap.RewardAdFailed();
		 }
     }

    // Banner Controls
    public void RequestSmartBanner(){
		string AdAppID;
		
			AdAppID =  AndroidBannerID;


			this.bannerView = new BannerView(AdAppID, AdSize.Banner, AdPosition.TopLeft);
    this.bannerView.OnAdLoaded += this.HandleOnBannerLoaded;
   
		  AdRequest request = new AdRequest.Builder().AddKeyword("game").Build();

		this.bannerView.LoadAd(request);

	}

	public void HandleOnBannerLoaded(object sender, EventArgs args){
		// A banner load can finish after the menu has been left, so any banner arriving outside
		// build index 0 is destroyed at once.
		if(SceneManager.GetActiveScene().buildIndex>0){
			DestroySmartBanner();
		}

	}	
	
	public void DestroySmartBanner(){

		if(bannerView==null){return;}

		try{
			this.bannerView.Destroy();
			// Cleared so later Hide and Destroy calls return early instead of touching a destroyed
			// view.
			bannerView = null;
		}
			catch{}	

	}
	public void HideBanner(){
		if(bannerView==null){return;}

		try{
		
		this.bannerView.Hide();
		}catch{}
	}
		public void UnHideBanner(){
		try{
			
			this.bannerView.Show();
		}catch{}
	}

	
	//Interstitial/////
	  private void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){

        // Set only by interstitial load failures; read and cleared in RequestInterstitialShow.
        AdmobLoadFailed = true;
      }

	  public void RequestInterstitialLoad() {
		  try{


    string AdAppID = "";


			AdAppID =  AndroidInterstitialID;
			

		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(AdAppID);
	
		  // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;

		// Create an ad request.
    	AdRequest request = new AdRequest.Builder()
         .AddKeyword("teen")
        .AddKeyword("game")
        .AddKeyword("skate")
            .Build();

		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
		  }catch{}
	  }
    //Shows Interstitial if loaded, otherwise falls back to Unity Ads
    public void RequestInterstitialShow(){

		

		try{

		 // After a failed AdMob interstitial load, only Unity Ads is tried.
		 if (AdmobLoadFailed == true)
        
{

	if(Advertisement.IsReady()){Advertisement.Show();}
}else{
           if (this.interstitial.IsLoaded()) {

			   //Display the interstitial that's been loaded
		this.interstitial.Show();


		}else if(Advertisement.IsReady()){Advertisement.Show();}

}
// Cleared after every show attempt, so the next call tries AdMob first again unless another load
// fails.
AdmobLoadFailed = false;
		}catch{}

	}

	public void RequestAdBreak(){

		try{
				// Grants the break if either network has an ad ready; otherwise nothing is called.
				if (this.interstitial.IsLoaded()||(Advertisement.IsReady())) {
			menuToMap.AdBreakGranted();
		}
		}catch{}
	}

	//Destroys the Interstitial Used onDisable of an object that shows interstitials
	public void DestroyInterstitial(){

	try{
		this.interstitial.Destroy();
	}
	catch{}
		
	}

	//////////
}
