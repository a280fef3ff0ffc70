// The host's part, which Unity plays for the game: builds each scene's objects, inspector values
// and button wiring for the stand-in engine, loads a scene and runs commands from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// example/Program.cs
/// </summary>
public static class Program {

	/// <summary>
	/// Every GameObject adds itself to Host.objects when it is constructed, so a scene builder only
	/// has to create its objects; a null parent leaves the object at the root.
	/// </summary>
	static GameObject make(string name, Transform parent = null){
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		return o;
	}

	static Text label(string name, Transform parent, string text = ""){
		Text t = make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Returns the button's Transform so callers can hang labels under it; a null click leaves
	/// onClick with no listener.
	/// </summary>
	static Transform button(string name, Transform parent, Action click){
		Button b = make(name, parent).AddComponent<Button>();
		if(click != null) b.onClick.AddListener(click);
		return b.transform;
	}

	// The scenes in build order: logo, title, World1-5, Stage_W-S, result.
	public static void scenes(){
		Host.Scene("logo", () => {
			make("logo").AddComponent<SpriteRenderer>().gameObject.AddComponent<Surf_rogo>();
			make("FPS").AddComponent<FPS>();
		});
		Host.Scene("title", () => {
			make("GPGS").AddComponent<GPGS>();
			make("AdScript").AddComponent<AdScript>().Android_Banner = "YOUR_ANDROID_BANNER_ID";
			Ranking ranking = make("Ranking").AddComponent<Ranking>();
			ranking.gameObject.AddComponent<Button>().onClick.AddListener(ranking.check_ranking);
			LevelSelect level = make("LevelSelect").AddComponent<LevelSelect>();
			level.stage_name_full = 8;
			Transform buttons = make("LevelButtons", level.transform).transform;
			for(int w = 1; w <= 5; w++){
				// Copied on each pass so each lambda captures its own string; w is one variable
				// for the whole loop and would read 6 by the time any button is clicked.
				string world = "World" + w;
				label("Text", button(world, buttons, () => level.totostage(world)), "WORLD " + w);
			}
			button("Result", null, () => level.totostage("result"));
		});
		for(int w = 1; w <= 5; w++){
			// The same per-pass copy, here for the scene builder, which runs only when that scene
			// loads.
			int world = w;
			Host.Scene("World" + world, () => {
				GameObject select = make("World" + world);
				select.AddComponent<StageSelect>();
				Transform content = make("Content", make("ScrollRect", select.transform).transform).transform;
				for(int s = 1; s <= 8; s++){
					// Each stage button gets the children Text, highText/highText (1),
					// rankText/rankText (1) and Image; StageSelectTests reads the labels by these
					// paths.
					Transform b = button("Stage_" + world + "-" + s, content, null);
					label("Text", b);
					label("highText (1)", make("highText", b).transform);
					label("rankText (1)", make("rankText", b).transform);
					make("Image", b).AddComponent<Image>();
				}
			});
		}
		for(int w = 1; w <= 5; w++){
			// All 40 stage scenes share one builder. In build order, logo is 0, title is 1, World1
			// to World5 are 2 to 6, Stage_1-1 to Stage_5-8 are 7 to 46, and result is 47.
			for(int s = 1; s <= 8; s++) Host.Scene("Stage_" + w + "-" + s, stage);
		}
		Host.Scene("result", () => {
			All_result all = make("All_result").AddComponent<All_result>();
			all.gameObject.AddComponent<Ranking>();
			all.world = 5;
			all.stage = 8;
			all.result_text = new Text[5];
			for(int w = 0; w < 5; w++) all.result_text[w] = label("World" + (w + 1), all.transform);
			all.result_challrenge_text = label("challenge", all.transform);
			all.rank_text = label("rank", all.transform);
			all.rank_score_text = label("rankScore", all.transform);
			// Descending: 40 uncleared stages at 150 each (6000) rank F.
			all.rankScore = new int[] { 5000, 4500, 4000, 3500, 3000, 2500, 2000, 1500 };
		});
	}

	static void stage(){
		BlockCheck check = make("Stage").AddComponent<BlockCheck>();
		Transform root = check.transform;
		check.stageText = label("stageText", root);
		check.scoreText = label("scoreText", root);
		check.highscoText = label("highscoText", root);
		check.riseText = label("riseText", root);
		check.sizeText = label("sizeText", root);
		check.timeText = label("timeText", root);
		check.levelText = label("levelText", root);
		check.CountImage = make("CountImage", root);
		check.CountImage.AddComponent<AudioSource>();
		label("Text", check.CountImage.transform);
		// Inactive from the start, so FindObjectsOfType and GameObject.Find skip it and its Text
		// child until something activates it.
		check.CountImage.SetActive(false);
		root.gameObject.AddComponent<Message_UI>().message_text = label("message", root);
		ADS ads = make("ADS").AddComponent<ADS>();
		ads.gameObject.AddComponent<medal>();
		// medal shares the ADS object with the ad script that Retry calls.
		button("Retry", ads.transform, ads.ShowAd);
		make("Ranking").AddComponent<Ranking>();
		GameObject message = make("message_UI", root);
		message.AddComponent<AudioSource>();
		make("start", message.transform).AddComponent<Start_UI>();
		Camera camera = make("Main Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		FollowingCameraScript follow = camera.gameObject.AddComponent<FollowingCameraScript>();
		follow.target = make("Player").transform;
		follow.xx = true;
	}

	// Commands, one a line: "wait SECONDS" runs frames, "click NAME" clicks that object's Button.
	public static void Main(string[] args){
		scenes();
		// The first argument names the starting scene, with logo as the default; an unknown name
		// throws from Host.index. Outside a frame the scene is built and its Awake calls run at
		// once.
		Application.LoadLevel(args.Length > 0 ? args[0] : "logo");
		// One frame, so each script's Start has run before the first show.
		Host.Frame();
		show();
		string line;
		while((line = Console.ReadLine()) != null){
			// Split into at most two parts, so a name after click may contain spaces, as in
			// highText (1).
			string[] word = line.Trim().Split(' ', 2);
			if(word[0] == "wait"){
				// Frames are counted, not seconds: wait 0.3 gives 15 frames of 0.02 s. The
				// invariant culture reads 0.3 the same way under any locale.
				Host.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
			}else if(word[0] == "click"){
				GameObject.Find(word[1]).GetComponent<Button>().Click();
			}
			show();
		}
		// PlayerPrefs reach PlayerPrefs.txt only here, once input ends.
		PlayerPrefs.Save();
	}

	static void show(){
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		// Lists every Text on active objects in creation order, turning line breaks into spaces so
		// each label prints on one line.
		foreach(Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(t.name + ": " + t.text.Replace("\r\n", " "));
	}
}
