using UnityEngine;

public class medal : MonoBehaviour {

	// 広告を最後まで見たときのメダル
	public int ad_medal = 10;

	/// <summary>
	/// The ad's reward: ad_medal more medals in the count kept in PlayerPrefs, saved at once.
	/// </summary>
	public void to_medal_ad(){
		PlayerPrefs.SetInt("medal", PlayerPrefs.GetInt("medal",0) + ad_medal);
		PlayerPrefs.Save();
	}
}
