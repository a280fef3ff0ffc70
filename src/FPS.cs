using UnityEngine;

public class FPS : MonoBehaviour {
	
	public int fps = 60;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Set in Awake so the cap applies before any Start runs.
	/// </summary>
	void Awake(){
		Application.targetFrameRate = fps;
	}
	
}
