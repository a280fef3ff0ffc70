public class score_manager {

	public static float score;
	public static float highscore;
	public static float magnification = 1.0f;
	public static float now_scale = 1.0f;
	public static int level = 1;
	//true = ステージ開始
	public static bool start;
	public static float time;

	/// <summary>
	/// Puts a stage's values back to where a stage begins; BlockCheck loads the high score after it.
	/// </summary>
	public static void score_reset(){
		score = 0;
		magnification = 1.0f;
		now_scale = 1.0f;
		level = 1;
		start = false;
		time = 0;
	}
}
