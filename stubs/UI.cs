// Stand-in for Unity's UI (UnityEngine.UI), which these machines lack: only the members that src/,
// the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
		public int fontSize = 14;
		public Color color;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Button : MonoBehaviour {
		public Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();

		// A player's tap: a disabled button does nothing.
		public void Click(){
			if(enabled) onClick.Invoke();
		}

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call){
				listeners.Add(call);
			}

			public void Invoke(){
				foreach(Action call in listeners) call();
			}
		}
	}
}
