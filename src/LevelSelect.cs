/*
 * Locks world buttons on the level select menu according to saved stage ranks. Start gathers the
 * children of the child_name object as buttons, sets world_name to their count, and runs start_var
 * when keyword is "world". totostage loads a named scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
	
		public GameObject[] ret_mago;
		private string[] rank;
		private GameObject ret_child;
		
		private int clear;

							
		public string highscore_pref = "Stage_";
		public string rank_pref = "rank_Stage_";
		public string child_name = "LevelButtons";
		public int world_name = 5;
		public int stage_name_full = 10;
		private int over_clear = 5;
		
		public string keyword = "world";

		
		// Use this for initialization
		void Start () {
				
				rank = new string[stage_name_full];		
				ret_child = gameObject.transform.FindChild(child_name).gameObject;
				ret_mago = new GameObject[ret_child.transform.childCount];
				world_name = ret_child.transform.childCount;
				
				for (int i = 0; i < ret_child.transform.childCount; i++) {
						ret_mago [i] = ret_child.transform.GetChild (i).gameObject;	
				}
				
				switch(keyword){	
						case "world":
								start_var ();
								break;	
				}
				
		}
		
		
		void start_var () {
				for (int i = 0; i < ret_child.transform.childCount; i++) {
						
						// A stage counts as cleared when its rank is not the default "G". Clearing
						// the last stage of a world counts as enough on its own.
						for (int j = 0; j < stage_name_full; j++) {
				
								rank [j] = 	PlayerPrefs.GetString (rank_pref + (i + 1) + "-" + (j + 1), "G");	
								
								if(rank[j] != "G"){
										clear ++;
								}
								if(j+1 == stage_name_full && rank[j]!="G"){
										clear = over_clear;
								}
								
						}
						// The next world stays locked unless this one has at least over_clear (5)
						// cleared stages or its last stage is cleared, so world 1 is never locked.
						// For example, 4 clears without the last stage locks world 2.
						if (clear < over_clear) {
								if (i + 1 < ret_child.transform.childCount) {
										stopMenu (i + 1);
								}									
						}
						clear = 0;
				}
		}
		
		void stopMenu (int i){
				Text btnText = ret_mago [i].transform.GetChild (0).gameObject.GetComponent<Text> ();
				btnText.text = "???";

				Button btn = ret_mago [i].GetComponent<Button> ();
				btn.enabled = false;
	

		}
		
		
		public void totostage(string name){
				StartCoroutine("to_stage",name);
		}
		
		private IEnumerator to_stage(string name){
				yield return new WaitForSeconds(0.3f);
				Application.LoadLevel(name);
		}
		
		
		// Update is called once per frame
		void Update () {
				
				
		}
		
		
}
