/*
 * Waits until score_manager.magnification exceeds 1, then plays the message_UI clip and sets
 * score_manager.start to begin the stage timer. It then destroys itself so this happens only once.
 */
using UnityEngine;

public class Start_UI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	if(score_manager.magnification>1.0f){
			GameObject _parent = transform.root.gameObject;			
			GameObject _message = _parent.transform.FindChild("message_UI").gameObject;
			Debug.Log("_parent" + _parent);
			_message.GetComponent<AudioSource>().PlayOneShot(_message.GetComponent<AudioSource>().clip);		
			score_manager.start = true;
			Destroy(gameObject);
		}
	}
}
