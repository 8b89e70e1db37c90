/*
 * Copies the last match's distance, score and close-pass count from informationsave into the
 * game-over labels. It must therefore run after those values are saved.
 */
using UnityEngine;

/// <summary>
/// 结束界面：显示 SaveDate 刚保存的距离、分数和擦身而过的车数。
/// </summary>
public class gameOverData : MonoBehaviour {
	public static gameOverData mygameoverdate;

	public UILabel distance;
	public UILabel score;
	public UILabel avoidtime;

	void Awake(){
		mygameoverdate=this;
	}

	public void initGameOverUI(){
		distance.text=informationsave.MyinformationSave.distance+"m";
		score.text=informationsave.MyinformationSave.score_onematch.ToString();
		avoidtime.text=informationsave.MyinformationSave.avoidtime.ToString();
	}
}
