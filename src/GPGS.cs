/*
 * Activates Google Play Games as the Social platform on start and signs in the local user, logging
 * whether sign-in succeeded.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GPGS : MonoBehaviour {

	void Start () {
		PlayGamesPlatform.Activate();//活性化

		Social.localUser.Authenticate((bool success) => {//ログイン
			Debug.Log("login: " + success);
			if (!success) return;
		});
	}


	void Update () {
	}
}
