/*
 * Covers the logo and title scenes: the logo fade and the hand-off to title, the frame-rate cap
 * set on load, Play Games sign-in, the banner ad's life with its object, leaderboard reports, and
 * which world buttons open.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Scenes {
	[Fact]
	public void Logo_fades_in_then_loads_title(){
		load("logo");
		SpriteRenderer logo = find<SpriteRenderer>("logo");
		// 0.2 s is 10 frames. After 1.68 s more (94 frames, 1.88 s) the logo is still up, and 5
		// more frames, 1.98 s in all, reach title.
		Host.Run(0.2f);
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		Host.Run(1.68f);
		Assert.Equal((1f, "logo"), (logo.color.a, Application.loadedLevelName));
		Host.Run(0.1f);
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void Frame_rate_is_capped_in_Awake(){
		Application.targetFrameRate = 0;
		// No frame is run: outside a frame the load builds the scene and calls Awake at once.
		Application.LoadLevel("logo");
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void Sign_in_activates_Play_Games_then_authenticates(){
		PlayGamesPlatform.activated = false;
		Social.localUser.authenticated = false;
		load("title");
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void Banner_is_loaded_and_destroyed_with_its_object_unless_kept(){
		load("title");
		BannerView ad = BannerView.last;
		Assert.Equal(("YOUR_ANDROID_BANNER_ID", AdSize.SmartBanner, AdPosition.Bottom, true), (ad.unitId, ad.size, ad.position, ad.loaded));
		load("logo");
		Assert.True(ad.destroyed);
		// LoadLevel without a frame, so pos and destory are changed after Awake but before Start.
		Application.LoadLevel("title");
		AdScript script = find<AdScript>("AdScript");
		script.pos = "Top";
		script.destory = false;
		Host.Frame();
		ad = BannerView.last;
		load("logo");
		Assert.Equal((AdPosition.Top, false), (ad.position, ad.destroyed));
	}

	[Fact]
	public void Ranking_reports_truncated_score_to_known_boards_and_shows_them(){
		load("title");
		Social.reported.Clear();
		Ranking ranking = find<Ranking>("Ranking");
		ranking.to_ranking_highscore(123.9f, "BBQ");
		ranking.to_ranking_highscore(50f, "Stage_1-1");
		Assert.Equal(new[] { new KeyValuePair<string, long>("YOUR_LEADERBOARD_ID_BBQ", 123) }, Social.reported);
		Social.leaderboardShown = false;
		find<Button>("Ranking").Click();
		Assert.True(Social.leaderboardShown);
	}

	[Fact]
	public void World_opens_after_five_clears_or_the_last_stage_of_the_one_before(){
		// World2 opens on five clears in World1, and World4 on 3-8. World3 stays shut, since
		// World2 has only four clears.
		for(int s = 1; s <= 5; s++) PlayerPrefs.SetString("rank_Stage_1-" + s, "A");
		for(int s = 1; s <= 4; s++) PlayerPrefs.SetString("rank_Stage_2-" + s, "A");
		PlayerPrefs.SetString("rank_Stage_3-8", "B");
		load("title");
		// Text order follows creation order, World1 to World5; the Result button has no label.
		Assert.Equal(new[] { "WORLD 1", "WORLD 2", "???", "WORLD 4", "???" }, Object.FindObjectsOfType<Text>().Select(t => t.text));
		find<Button>("World3").Click();
		Host.Run(1);
		Assert.Equal("title", Application.loadedLevelName);
		find<Button>("World4").Click();
		// 14 frames keep title up; the 15th, 0.3 s after the click, loads World4.
		Host.Run(0.28f);
		Assert.Equal("title", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("World4", Application.loadedLevelName);
	}
}
