/*
 * Drives a timed stage's HUD and its end. Start resets score_manager and loads the high score
 * saved under the scene name. FixedUpdate mirrors score_manager values to the texts and counts
 * timeLimit down once score_manager.start is set. When time runs out, or another component reports
 * game over, the ended flag lets exactly one setMessage call through SendMessage to this
 * GameObject's components.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockCheck : MonoBehaviour {
	
	int highscore;
	int score;
	public float timeLimit = 180.0f;


	public Text stageText;
	public Text scoreText;
	public Text highscoText;
	public Text riseText;
	public Text sizeText;
	public Text timeText;
	public Text levelText;
	public GameObject CountImage;
	int nowcount;
	/// <summary>
	/// Last whole second announced. The countdown image appears once timeLimit drops to this value,
	/// which is 10 at start.
	/// </summary>
	int pre_count = 10;
	float time;
	
	//true = clear or failer
	bool ended;

	// Use this for initialization
	void Start () {
		score_manager.score_reset();
		float a = PlayerPrefs.GetFloat(Application.loadedLevelName,0);	
		Debug.Log("LOG" + a);
		score_manager.highscore = a;	
		highscoText.text = score_manager.highscore + "";
		
		stageText.text = Application.loadedLevelName;
	}
	
	void FixedUpdate () {
		scoreText.text = Mathf.Round(score_manager.score) + "";
		highscoText.text = Mathf.Round(score_manager.highscore) + "";	
		riseText.text = "× " + score_manager.magnification;
		sizeText.text = "× " + score_manager.now_scale;	
		
		levelText.text = score_manager.level + "";
		
		
		if(timeLimit >= 0 && score_manager.start){
			timeLimit -= Time.deltaTime;
			score_manager.time = timeLimit;
			timeText.text = "Limit " + getTimescore(score_manager.time);
			if(timeLimit <= pre_count && score_manager.start ){
				CountImage.SetActive(true);
				Text countimage = CountImage.transform.FindChild("Text").GetComponent<Text>();
				countimage.text = Mathf.Round(score_manager.time) + "";
				nowcount = Mathf.RoundToInt(score_manager.time);
				// Beeps once per change of the rounded second: at 9.6 the rounded 10 equals
				// pre_count, while at 9.4 it becomes 9 and plays the clip.
				if(nowcount != pre_count){
					pre_count = nowcount;
					CountImage.GetComponent<AudioSource>().PlayOneShot( CountImage.GetComponent<AudioSource>().clip );
				}
			}
		}else if(score_manager.start){
			CountImage.SetActive(false);
			timeText.text = "Stop";
			to_finished();
		}else{
			timeText.text = "Stop";	
		}
	}
	
	private string getTimescore(float f){
		// Example: f = 75.34 gives minutes 1 and seconds 15.3, shown as "1:15.3". Seconds are not
		// zero-padded, so 65 shows "1:5".
		float minutes = f / 60;
		minutes = Mathf.Floor(minutes);
		float seconds = f % 60;
		seconds = Mathf.Round(seconds * 10)/10;
		string gt;
		if(minutes >= 1){
			gt = minutes + ":" + seconds;
		}else{
			gt = seconds + "";
		}
		return gt;
	}

	private string getCharangeScore(float f){
		f = Mathf.Round(f * 10)/10;
		return f + "";
	}

	
	
	//クリアーすると表示
	//クリアー時に１回しか反応しないようにしています
	public void to_finished(){
		// ended makes the result or game over message send only once.
		if(!ended){
			ended = true;
			SendMessage("setMessage","RESULT");
		}
	}

	public void to_gameover(){
		if(!ended){
			ended = true;
			SendMessage("setMessage","gameover");
		}
	
	}
	
	
	public void checkGameover(float f){
		// f is compared with the remaining time, so any f above what is left ends the stage as
		// game over.
		if(f > timeLimit && !ended){
			ended = true;
			SendMessage("setMessage","gameover");
		}
	}
	
	
	public void to_medal(float f){

	}

}
