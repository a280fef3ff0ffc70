using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and loads the example's scenes as the game does.
public class Scenes {
	static Scenes(){
		Program.scenes();
	}

	public Scenes(){
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	// Loads a scene and runs its first frame.
	protected static void load(string scene){
		Application.LoadLevel(scene);
		Host.Frame();
	}

	protected static T find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}
