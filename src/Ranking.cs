/*
 * Wraps the Social leaderboard calls: check_ranking opens the leaderboard UI and
 * to_ranking_highscore posts a score to the board matching a stage name.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class Ranking : MonoBehaviour {
	
	public void check_ranking(){
		Social.ShowLeaderboardUI();
		
	}
	
	public void to_ranking_highscore(float highscore,string stage){
		// The cast truncates toward zero, so 123.9 is reported as 123.
		long score = (long)highscore;
		Debug.Log(stage + "Ranking "+  score);
		//if문 or switch문으로 각 스테이지ID에 대한 점수를 보냄
		
		if(stage == "Standard"){	
			Social.ReportScore(score, "YOUR_LEADERBOARD_ID_STANDARD", (bool success) => {
				if (!success) return;
			
			});
		}if(stage == "BBQ"){	
			Social.ReportScore(score, "YOUR_LEADERBOARD_ID_BBQ", (bool success) => {
				if (!success) return;
				
			});
		}if(stage == "SUSHI"){	
			Social.ReportScore(score, "YOUR_LEADERBOARD_ID_SUSHI", (bool success) => {
				if (!success) return;
				
			});
		}if(stage == "YAMINABE"){	
			Social.ReportScore(score, "YOUR_LEADERBOARD_ID_YAMINABE", (bool success) => {
				if (!success) return;
				
			});
		}if(stage == "GOLDEN"){	
			Social.ReportScore(score, "YOUR_LEADERBOARD_ID_GOLDEN", (bool success) => {
				if (!success) return;
				
			});
		}
	}
}
