// Stand-ins for the Unity Ads, Google Mobile Ads and Play Games plug-ins and Unity's Social API,
// which these machines lack: no network; they answer at once and record what was asked of them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Social {
		public static LocalUser localUser = new LocalUser();
		// Board id and score of each report.
		public static List<KeyValuePair<string, long>> reported = new List<KeyValuePair<string, long>>();
		public static bool leaderboardShown;

		public static void ReportScore(long score, string board, Action<bool> callback){
			reported.Add(new KeyValuePair<string, long>(board, score));
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI(){
			leaderboardShown = true;
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public class LocalUser {
		public bool authenticated;

		// Signs in only through an activated Play Games platform.
		public void Authenticate(Action<bool> callback){
			authenticated = GooglePlayGames.PlayGamesPlatform.activated;
			callback(authenticated);
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool activated;

		public static void Activate(){
			activated = true;
		}
	}
}

namespace GooglePlayGames.BasicApi {
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// What the next ad answers; the host or a test sets it.
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(){
			return true;
		}

		public static void Show(string placementId, ShowOptions options){
			options.resultCallback(result);
		}
	}
}

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		public static BannerView last;
		public string unitId;
		public AdSize size;
		public AdPosition position;
		public bool loaded, destroyed;

		public BannerView(string unitId, AdSize size, AdPosition position){
			this.unitId = unitId;
			this.size = size;
			this.position = position;
			last = this;
		}

		public void LoadAd(AdRequest request){
			loaded = true;
		}

		public void Destroy(){
			destroyed = true;
		}
	}
}
