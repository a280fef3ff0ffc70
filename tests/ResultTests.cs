/*
 * Checks the result scene's summary built from PlayerPrefs records and ranks: the per-stage lines,
 * the challenge block, the summed score, the rank label's text, size and colour, and the score
 * logged for ranking.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : Scenes {
	[Fact]
	public void Total_adds_records_and_penalties_and_sets_the_rank(){
		PlayerPrefs.SetInt("Stage_1-1", 100);
		PlayerPrefs.SetString("rank_Stage_1-1", "A");
		PlayerPrefs.SetString("rank_Stage_1-2", "B");
		PlayerPrefs.SetInt("Stage_SP", 5);
		PlayerPrefs.SetInt("challenge_highscore", 7);
		PlayerPrefs.SetString("rank_Challenge", "S");
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Application.LoadLevel("result");
		// Replaced after LoadLevel has built the scene and before the first frame runs.
		find<All_result>("All_result").rankScore = new[] { 6000, 5900, 5850, 5700 };
		Host.Frame();
		Console.SetOut(console);
		Assert.StartsWith("1-1 100 A\r\n1-2 _ B\r\n1-3 _ G\r\n", find<Text>("World1").text);
		Assert.Equal("Challenge\r\n7stg S\r\nSTAGE SP\r\nCLEAR!!", find<Text>("challenge").text);
		// 5800 matches 100 for 1-1, nothing for 1-2 (ranked but without a record), and 150 for
		// each of the other 38 stages.
		Assert.Equal("All records Score\r\n5800", find<Text>("rankScore").text);
		Text rank = find<Text>("rank");
		Assert.Equal(("RANK\r\nC", 28, Color.green), (rank.text, rank.fontSize, rank.color));
		Assert.Contains("All_scoreRanking 5800", log.ToString());
	}

	[Fact]
	public void A_new_game_ranks_F_with_SP_uncleared(){
		load("result");
		Text rank = find<Text>("rank");
		Assert.Equal(("RANK\r\nF", 24, Color.gray), (rank.text, rank.fontSize, rank.color));
		Assert.EndsWith("____", find<Text>("challenge").text);
	}
}
