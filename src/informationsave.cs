/*
 * Awake loads the bought-car flags and the last match's numbers from PlayerPrefs, where missing
 * keys read 0. Each save method sets the field, writes the key and flushes at once. Money is not
 * cached: every load reads PlayerPrefs, and SaveMoney adds delta to the stored amount.
 */
using UnityEngine;

/// <summary>
/// 存档：金币、已买的车和上一局的数据，都用 PlayerPrefs 保存。新存档没有金币，也没有车。
/// </summary>
public class informationsave : MonoBehaviour {
	public static informationsave MyinformationSave;

	public bool isGameStart=false;
	public bool isPause=false;
	public bool isSwitchCamera=false;
	//1 = 已买
	public int[] Car_isbuyindex=new int[5];
	//上一局的距离、分数、擦身而过的车数
	public int distance,score_onematch,avoidtime;

	void Awake(){
		MyinformationSave=this;
		// The keys are car0 to car4.
		for(int i=0;i<Car_isbuyindex.Length;i++){
			Car_isbuyindex[i]=PlayerPrefs.GetInt("car"+i);
		}
		distance=PlayerPrefs.GetInt("distance");
		score_onematch=PlayerPrefs.GetInt("score");
		avoidtime=PlayerPrefs.GetInt("avoidtime");
	}

	public int LoadMoney(){
		return PlayerPrefs.GetInt("money");
	}
	//delta 为负时花钱
	public void SaveMoney(int delta){
		save("money",LoadMoney()+delta);
	}

	public void buy(int index,int price){
		Car_isbuyindex[index]=1;
		save("car"+index,1);
	}

	public void SaveDistance(int value){
		distance=value;
		save("distance",value);
	}

	public void SaveScore_onematch(int value){
		score_onematch=value;
		save("score",value);
	}

	public void SaveAvoidTime(int value){
		avoidtime=value;
		save("avoidtime",value);
	}

	void save(string key,int value){
		PlayerPrefs.SetInt(key,value);
		PlayerPrefs.Save();
	}
}
