/*
 * Fades this sprite in from transparent to opaque in eleven 0.1 alpha steps, 0.04 seconds apart,
 * then waits 1.5 seconds and loads the scene named by start.
 */
using UnityEngine;
using System.Collections;

public class Surf_rogo : MonoBehaviour {
	
	SpriteRenderer renderer;
	public string start = "title";
	// Use this for initialization
	void Start () {
		renderer = gameObject.GetComponent<SpriteRenderer>();
		go();
	}
	
	public void go () {
		Debug.Log("rogo2");
		StartCoroutine("kettei");
	}
	
	private IEnumerator kettei(){
		for(float i = 0;i<11;i++){
			float a = i * 0.1f; 
			renderer.color = new Color(1f,1f,1f,a);
			Debug.Log(a + " rogo4 " + i);
			yield return new WaitForSeconds(0.04f);
		}
	yield return new WaitForSeconds(1.5f);
	
	Application.LoadLevel(start);
	}
	
	
}
