/*
 * Opens World2 with one cleared and one uncleared stage, checks each button's labels and
 * thumbnails, then clicks a stage button and waits for its scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageSelectTests : Scenes {
	static string[] shown(string button){
		Transform b = GameObject.Find(button).transform;
		return new[] { "Text", "highText/highText (1)", "rankText/rankText (1)" }.Select(p => b.FindChild(p).GetComponent<Text>().text).ToArray();
	}

	[Fact]
	public void Buttons_show_stage_record_rank_and_thumbnail_and_load_the_stage(){
		PlayerPrefs.SetInt("Stage_2-3", 42);
		PlayerPrefs.SetString("rank_Stage_2-3", "A");
		// Rank G is uncleared: the record is hidden.
		PlayerPrefs.SetInt("Stage_2-4", 99);
		load("World2");
		Assert.Equal(new[] { "STAGE\r\n2-3", "42", "A" }, shown("Stage_2-3"));
		Assert.Equal(new[] { "STAGE\r\n2-4", "---", "-" }, shown("Stage_2-4"));
		Assert.All(Object.FindObjectsOfType<Image>(), i => Assert.Equal(1, i.sprite.texture.width));
		find<Button>("Stage_2-3").Click();
		// 0.3 s is 15 frames of 0.02 s.
		Host.Run(0.3f);
		Assert.Equal("Stage_2-3", Application.loadedLevelName);
	}
}
