/*
 * Plays a Unity Ads video when one is ready and then reloads the current scene whatever the
 * result. A fully watched ad first calls to_medal_ad on the medal component of this GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class ADS : MonoBehaviour {

	int ran = 4;

	public void ShowAd(){
		if(Advertisement.IsReady()){  
			ShowOptions option = new ShowOptions();  
			// 実行後にメソッドを呼び出す  
			option.resultCallback = resAds;    
			// Passing null shows the default placement. If no ad is ready, ShowAd does nothing and
			// no reload happens.
			Advertisement.Show(null,option);
		}
	}


	public void resAds(ShowResult res){
		if(res == ShowResult.Failed){
			Debug.Log("再生失敗");
			StartCoroutine("toRetry");
		}else if(res == ShowResult.Skipped){
			Debug.Log("途中でスキップした");
			StartCoroutine("toRetry");
		}else if(res == ShowResult.Finished){
			Debug.Log("最後まで再生した");
			medal ms = gameObject.GetComponent<medal>();
			//リトライメソッドが広告後に動くよ
			ms.to_medal_ad();
			StartCoroutine("toRetry");
		}
	}
	
	public IEnumerator toRetry(){
		// Time scale is reset first because WaitForSeconds counts scaled time, so a paused game
		// would never reach the reload.
		Time.timeScale = 1.0f;
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel(Application.loadedLevel);
	}

}
