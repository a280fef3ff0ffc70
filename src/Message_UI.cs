using UnityEngine;
using UnityEngine.UI;

public class Message_UI : MonoBehaviour {

	public Text message_text;

	/// <summary>
	/// BlockCheck's message on the same object: "RESULT" when time runs out, "gameover" on game over.
	/// </summary>
	public void setMessage(string message){
		message_text.text = message;
	}
}
