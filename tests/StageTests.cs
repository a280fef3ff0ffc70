/*
 * Drives a Stage_ scene through BlockCheck and the objects around it: the heads-up labels, the
 * time limit and its countdown, the time-out and game-over messages, the start cue, the Retry ad
 * and the following camera. Most tests load a stage, set score_manager or a component field
 * directly, then advance whole frames and read Text labels back by object name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StageTests : Scenes {
	static BlockCheck check { get { return find<BlockCheck>("Stage"); } }
	static Text message { get { return find<Text>("message"); } }

	/// <summary>
	/// The fields are set after load, which puts score_manager back to its starting values, so
	/// start must be set again; one more frame then shows the limit.
	/// </summary>
	static void play(float limit){
		load("Stage_1-1");
		score_manager.start = true;
		check.timeLimit = limit;
		Host.Frame();
	}

	[Fact]
	public void Hud_shows_the_stage_then_the_limit_counts_down_once_started(){
		PlayerPrefs.SetFloat("Stage_1-1", 77.4f);
		score_manager.magnification = score_manager.now_scale = 2;
		score_manager.level = 3;
		score_manager.start = true;
		// The values set above do not survive the load: the labels show the stage's starting
		// values, and the stored 77.4 high score shows as 77.
		load("Stage_1-1");
		string[] hud = { "stageText", "scoreText", "highscoText", "riseText", "sizeText", "timeText", "levelText" };
		Assert.Equal(new[] { "Stage_1-1", "0", "77", "× 1", "× 1", "Stop", "1" }, hud.Select(n => find<Text>(n).text));
		score_manager.start = true;
		check.timeLimit = 125.39f;
		Host.Frame();
		Assert.Equal("Limit 2:5.4", find<Text>("timeText").text);
		check.timeLimit = 42.28f;
		Host.Frame();
		Assert.Equal("Limit 42.3", find<Text>("timeText").text);
	}

	[Fact]
	public void Countdown_sounds_at_each_change_of_the_rounded_second_but_the_first(){
		// 9.62 s shows as 10. Sixty frames later about 8.4 s remain, shown as 8, after two sounds:
		// one for 10 to 9 and one for 9 to 8.
		play(9.62f);
		GameObject count = check.CountImage;
		Text text = count.transform.FindChild("Text").GetComponent<Text>();
		AudioSource sound = count.GetComponent<AudioSource>();
		Assert.Equal((true, "10", 0), (count.activeInHierarchy, text.text, sound.played));
		Host.Run(1.2f);
		Assert.Equal(("8", 2), (text.text, sound.played));
	}

	[Fact]
	public void Time_out_shows_RESULT_once(){
		play(0.01f);
		Host.Frame();
		Assert.Equal(("RESULT", false, "Stop"), (message.text, check.CountImage.activeInHierarchy, find<Text>("timeText").text));
		check.to_gameover();
		Assert.Equal("RESULT", message.text);
	}

	[Fact]
	public void Game_over_shows_once_past_the_remaining_time(){
		load("Stage_1-1");
		check.checkGameover(180f);
		Assert.Equal("", message.text);
		check.checkGameover(180.5f);
		Assert.Equal("gameover", message.text);
		message.text = "";
		// Once shown, game over stays silent until the stage is loaded again.
		check.to_gameover();
		check.checkGameover(181f);
		Assert.Equal("", message.text);
		load("Stage_1-1");
		check.to_gameover();
		Assert.Equal("gameover", message.text);
	}

	[Fact]
	public void Stage_starts_with_a_sound_when_the_multiplier_passes_one(){
		load("Stage_1-1");
		Host.Frame();
		Assert.False(score_manager.start);
		score_manager.magnification = 1.5f;
		Host.Frame();
		Assert.Equal((true, 1, null), (score_manager.start, find<AudioSource>("message_UI").played, GameObject.Find("start")));
	}

	[Theory]
	[InlineData(ShowResult.Finished, 10)]
	[InlineData(ShowResult.Skipped, 0)]
	[InlineData(ShowResult.Failed, 0)]
	public void Retry_reloads_after_the_ad_rewarding_only_a_finished_one(ShowResult result, int medals){
		load("Stage_1-2");
		BlockCheck before = check;
		// With timeScale 0, deltaTime is 0, so the clock that coroutine waits use stands still;
		// Host.Run still runs 10 frames by count.
		Time.timeScale = 0;
		Advertisement.result = result;
		find<Button>("Retry").Click();
		Host.Run(0.2f);
		Assert.Equal((medals, 1f, "Stage_1-2"), (PlayerPrefs.GetInt("medal"), Time.timeScale, Application.loadedLevelName));
		Assert.NotSame(before, check);
	}

	// Viewport points the target settles at; -1 marks the axis held at distance.
	[Theory]
	[InlineData(true, true, 0.3f, 0.5f)]
	[InlineData(true, false, 0.2f, -1f)]
	[InlineData(false, true, -1f, 0.3f)]
	[InlineData(false, false, 0.5f, 0.3f)]
	public void Camera_settles_the_target_at_its_viewport_point(bool xx, bool yy, float x, float y){
		load("Stage_1-1");
		FollowingCameraScript follow = find<FollowingCameraScript>("Main Camera");
		follow.xx = xx;
		follow.yy = yy;
		// Run(3) gives 150 frames for the smoothing to settle. An axis marked -1 is checked as the
		// camera coordinate 3, the distance, to two decimals.
		follow.distance = 3;
		follow.target.position = new Vector3(4, -2, 0);
		Host.Run(3);
		Vector3 at = follow.GetComponent<Camera>().WorldToViewportPoint(follow.target.position);
		Vector3 camera = follow.transform.position;
		Assert.Equal(x < 0 ? 3 : x, x < 0 ? camera.x : at.x, 2);
		Assert.Equal(y < 0 ? 3 : y, y < 0 ? camera.y : at.y, 2);
	}
}
