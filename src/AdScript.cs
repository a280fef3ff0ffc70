/*
 * Requests a Google Mobile Ads smart banner when the object starts, placed by pos, and destroys it
 * with the object when destory is true.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdScript : MonoBehaviour {
	public string Android_Banner;
	public string Android_Interstitial;
	
	public string ios_Banner;
	public string ios_Interstitial;
    

	private BannerView ad;
	

	// 広告位置
	public string pos = "Bottom";
	public bool destory = true;


	// Use this for initialization
	void Start(){
		RequestBanner();
		
	}
	
	private void RequestBanner(){
		
		string unit_id = Android_Banner;
		
		// サイズ：SmartBanner
		//バナー位置分岐
		if(pos == "Top"){
			this.ad = new BannerView(unit_id,AdSize.SmartBanner,AdPosition.Top);
		}else if(pos == "Bottom"){
			this.ad = new BannerView(unit_id,AdSize.SmartBanner,AdPosition.Bottom);
		}
			
		// 広告リクエストを作成する
		AdRequest request = new AdRequest.Builder().Build();
		
		// バナーにリクエストを読み込む
		this.ad.LoadAd(request);
	}
	void OnDestroy(){
		if(destory){
			ad.Destroy();
		}
		
	}

}
