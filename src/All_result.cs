/*
 * Builds the all-stages results screen from PlayerPrefs. It reads the challenge score, the SP
 * stage and every world-stage record and rank, sums them into one total and shows a per-world
 * list. The total goes to rankWrite, which displays it, sends it to the Ranking component on the
 * same GameObject and picks a rank label from the rankScore thresholds. Keys follow "Stage_W-S"
 * and "rank_Stage_W-S", the same ones the stage select screens read.
 */
using UnityEngine;
using UnityEngine.UI;

public class All_result : MonoBehaviour {
	
	public Text[] result_text;
	public Text result_challrenge_text;
	public Text rank_text;
	public Text rank_score_text;
	/// <summary>
	/// Thresholds checked in index order by rankWrite; indexes 0 to 7 map to ranks E through S.
	/// </summary>
	public int[] rankScore;
	
	public int	world;
	public int	stage;
	private int[] record;
	private string[] rank;
	private int all_record;
	private string	highscore_pref = "Stage_";
	private string	rank_pref = "rank_Stage_";
	/// <summary>
	/// Added to the total in place of the record for each stage whose rank is still "G", the
	/// default for a stage never ranked.
	/// </summary>
	public int penalty = 150;

	// Use this for initialization
	void Start () {
		
		
		record = new int[world * stage];
		rank = new string[world * stage];
		
		
		string mode = "Challenge\r\n";
		int score = 	PlayerPrefs.GetInt("challenge_highscore",0);	
		string rank_letter = PlayerPrefs.GetString("rank_Challenge","G");
		mode+= score + "stg " + rank_letter;
		mode+="\r\nSTAGE SP\r\n";
		score = 	PlayerPrefs.GetInt(highscore_pref + "SP",0);	
		rank_letter = PlayerPrefs.GetString(rank_pref + "SP","G");
		if(score!=0){
			result_challrenge_text.text = mode + "CLEAR!!";
		}else{
			result_challrenge_text.text = mode + "____";
		}
		
		for (int i=0; i<world; i++) {
			
			int num_world = i + 1;
			
			for (int j=0; j<stage; j++) {
				
				int num_stage = j+1;
				// Flat index in row-major order: world 2, stage 3 with stage = 8 gives 1*8 + 2 =
				// 10.
				int z = i*stage + j;
				record[z] = PlayerPrefs.GetInt(highscore_pref + num_world + "-" + num_stage,0);	
				rank[z] = PlayerPrefs.GetString(rank_pref + num_world + "-" + num_stage	,"G");	
				
				if(rank[z]=="G"){
					all_record += penalty;
				}else{
					all_record += record[z];
				}
				
				
			}
		}
		rankWrite(all_record);
		
		for (int i=0; i<result_text.Length; i++) {
			
			for (int j=0; j<stage; j++) {
				
				// z is the 1-based flat index. The check skips entries past world * stage when
				// result_text has more rows than there are worlds.
				if((j+1 + i*stage) <= world * stage ){
					int z = j+1 + i*stage;
					// A zero record prints an underscore instead of the number.
					if(record[z-1] == 0){
						result_text[i].text += (i+1) +"-"+ (j+1) + " _ " +  rank[z-1] + "\r\n";
					}else{
						result_text[i].text += (i+1) +"-"+ (j+1) + " " +  record[z-1] + " " +  rank[z-1] + "\r\n";
					}
				}
				
			}
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	private void rankWrite(int n){
		rank_score_text.text = "All records Score" + "\r\n" + n;
			
		Ranking r = gameObject.GetComponent<Ranking>();
		r.to_ranking_highscore(n,"All_score");
			
		// Every threshold greater than n overwrites the label, so the last such index wins.
		// Example with rankScore {1000, 800, 600}: n = 700 sets E, then D, and ends on D. n = 1200
		// fails the first test and, being above rankScore[0], takes F and leaves the loop.
		for(int i=0; i<rankScore.Length;i++){
				
			if(n < rankScore[i]){
				switch (i){
					case 0:
						rank_text.text = "RANK\r\nE";
					rank_text.fontSize = 24;	
					rank_text.color = Color.blue;
						break;	
					case 1:
						rank_text.text = "RANK\r\nD";
					rank_text.color = Color.cyan;
					rank_text.fontSize = 28;	
						break;	
					case 2:
						rank_text.text = "RANK\r\nC";
					rank_text.color = Color.green;
					rank_text.fontSize = 28;	
						break;	
					case 3:
						rank_text.text = "RANK\r\nB";
					rank_text.color = Color.green;
					rank_text.fontSize = 28;
						break;	
					case 4:
						rank_text.text = "RANK\r\nA";
					rank_text.color = Color.magenta;
					rank_text.fontSize = 28;
						break;	
					case 5:
						rank_text.text = "RANK\r\nA+";
					rank_text.color = Color.red;
						rank_text.fontSize = 36;
						break;	
					case 6:
						rank_text.text = "RANK\r\nA++";
					rank_text.color = Color.red;
					rank_text.fontSize = 36;
						break;	
					case 7:
						rank_text.text = "RANK\r\nS";
					rank_text.color = Color.yellow;
					rank_text.fontSize = 48;
						break;
					// Indexes from 8 up show F but keep the previous color.
					default:
						rank_text.text = "RANK\r\nF";
					rank_text.fontSize = 24;
						break;
				}
			}else if(n > rankScore[0]){
				rank_text.text = "RANK\r\nF";
				rank_text.fontSize = 24;
				rank_text.color = Color.gray;
				break;
			}
		}	
		
		
		
	}
}
