/*
 * Fills one world's stage select list. Start takes the world number from the last character of
 * this GameObject's name and finds the stage buttons under ScrollRect/Content. For each stage it
 * then sets the label, thumbnail, click handler, saved record and rank. Records and ranks come
 * from PlayerPrefs keys such as "Stage_2-5" and "rank_Stage_2-5", and clicking a button loads the
 * scene "Stage_W-S" after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour {
	
	
	int null_score = 0;
	public Text[] text_stage;
	private Text[] text_record;
	private Text[] text_rank;
	
	private Image[] image_in;
	
	
	private int[] record;
	private string[] rank;
	
	private int world_name; 
	
	private GameObject ret_child;
	private GameObject[] ret_mago;
	
	public string highscore_pref = "Stage_";
	public string rank_pref = "rank_Stage_";
	
	public int stage_name_full = 8;
	private string null_time = "---";
	private string null_rank = "-";
	private int all_world =5;
	
	
	void Start () {
		
		// Only one character is read, so a name ending in "3" gives world 3, and a name not ending
		// in a digit makes int.Parse throw.
		string objectname = gameObject.name.Substring(gameObject.name.Length -1);
		world_name = int.Parse(objectname);
		
		record = new int[stage_name_full];
		rank = new string[stage_name_full];
		
		
	
		text_stage = new Text[stage_name_full];	
		text_record = new Text[stage_name_full];	
		text_rank = new Text[stage_name_full];	
		image_in = new Image[stage_name_full];
		ret_mago = new GameObject[stage_name_full];
		Debug.Log("LOG " + 	PlayerPrefs.GetInt("Stage_1-1",null_score));
		
		ret_child = gameObject.transform.FindChild("ScrollRect/Content").gameObject;
		// Content must have exactly stage_name_full children: more overflows these arrays, and
		// fewer leaves slots null for the loop below.
		for (int i = 0; i < ret_child.transform.childCount; i++) {
			ret_mago [i] = ret_child.transform.GetChild (i).gameObject;
			text_stage [i] = ret_mago [i].transform.FindChild ("Text").GetComponent<Text> ();
			text_record [i] = ret_mago [i].transform.FindChild ("highText/highText (1)").GetComponent<Text> ();
			text_rank [i] = ret_mago [i].transform.FindChild ("rankText/rankText (1)").GetComponent<Text> ();
			image_in [i] = ret_mago [i].transform.FindChild ("Image").GetComponent<Image> ();
		}
		
		for (int i = 0; i < stage_name_full; i++) {
			
			int stg_name = i+1;
			text_stage [i].text = "STAGE\r\n"+world_name+"-"+stg_name;
			
			
			
			/*****************
			 * image_inText
			 * **********/
			Texture2D texture = Resources.Load("world_" + world_name +"/image_"+world_name+"-"+ stg_name) as Texture2D;
			// The texture must exist under Resources at world_W/image_W-S or texture.width throws.
			// The zero pivot anchors the sprite at its bottom-left corner.
			image_in[i].sprite = Sprite.Create(texture ,  new Rect (0.0f,0.0f,texture.width,texture.height),Vector2.zero);
		
			// stg_name is declared inside the loop, so each listener captures its own stage
			// number.
			ret_mago[i].GetComponent<Button>().onClick.AddListener(
			() =>
			{
				totostage("Stage_"+world_name+"-"+stg_name);
			}
			);
			Debug.Log(rank_pref + world_name+"-"+stg_name);	
			record[i] = PlayerPrefs.GetInt(highscore_pref + world_name +"-"+stg_name,null_score);	
			rank[i] = PlayerPrefs.GetString(rank_pref + world_name +"-"+stg_name,"G");
			hyouji(record[i],rank[i],text_record[i],text_rank[i]);
		}
		
		
	}
	
	void Update () {
		
		
	}
	private void hyouji(float f,string r,Text score,Text rank){
		// Rank "G" marks a stage never ranked, so placeholders replace the score and rank.
		if(r == "G"){
			score.text = null_time;
			rank.text = null_rank;
		}else{
			score.text = f+"";
			rank.text = r;
		}
	}
	
	private void unable_button(int i){
		text_record[i].text = null_time;
		text_rank[i].text = null_rank;
		Button btn = ret_mago [i].GetComponent<Button>();
		btn.enabled = false;
	}
	
	private void able_Charange(int i){
	}
	
	public void totostage(string name){
		StartCoroutine("to_stage",name);
	}
	
	private IEnumerator to_stage(string name){
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(name);
	}
	
}
