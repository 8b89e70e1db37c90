/*
 * Each frame, copies the selected car's CarControl values into the play panel's labels, and it
 * spawns tip copies on request. isshow is a one-frame flag: it is set elsewhere, and Update
 * consumes it by showing the speed-up tip and clearing it. The instance is reached through the
 * static myuimanger set in Awake.
 */
using UnityEngine;

/// <summary>
/// 跑道界面：选中的车的速度、两个油箱、分数、生命和时间，加速、擦身、金币不够和复活的提示，
/// 以及退出倒计时。
/// </summary>
public class UImanger : MonoBehaviour {
	public static UImanger myuimanger;
	//每次死亡只显示一次插屏广告
	public static bool _isDisplayInterstitial=false;

	//退出倒计时
	public UILabel _num;
	public GameObject quitButton;
	//CarControl 每次提速时设为 true
	[HideInInspector]
	public bool isshow=false;

	public UILabel speed,masteroil,auxiliaryoil,score,bonus,life,time;
	//提示（带 Destroytihs 的预制体）
	public GameObject speedupTip,dangerousTip,nomoneyTip;
	//复活 / 放弃
	public GameObject overTip;

	void Awake(){
		myuimanger=this;
	}

	void Update(){
		Transform car=loadobj.myloadobj.selectCar;
		if(car==null){
			return;
		}
		CarControl cc=car.GetComponent<CarControl>();
		speed.text=cc.UI_speed.ToString("f0")+"km/h";
		// The oil values are fractions, so 0.456 shows as 46%.
		masteroil.text=(cc.masteroilvalueFORUI*100).ToString("f0")+"%";
		auxiliaryoil.text=(cc.auxiliaryoilvalueFORUI*100).ToString("f0")+"%";
		score.text=cc.runscore.ToString("f0");
		bonus.gameObject.SetActive(cc.isbackward);
		bonus.text="+"+cc.temporaryscoreforUI.ToString("f0");
		life.text=cc.Mylife.ToString();
		time.text=cc.calculateTime();
		if(isshow){
			showTip(speedupTip);
			isshow=false;
		}
		// overTip can stay visible only while Isdead is true.
		if(!cc.Isdead){
			overTip.SetActive(false);
		}
	}

	//车死了：复活 / 放弃提示，插屏广告每次死亡一次
	public void OverTipsUIShow(){
		overTip.SetActive(true);
		// Nothing here clears the flag, so only the first call shows an ad until it is reset, as
		// scene.Build does.
		if(!_isDisplayInterstitial){
			GooglemobEvent.showAD();
			_isDisplayInterstitial=true;
		}
	}

	public void DangerousCAR(){
		showTip(dangerousTip);
	}

	public void Nomoney(){
		showTip(nomoneyTip);
	}

	void showTip(GameObject tip){
		GameObject t=Instantiate(tip);
		// PanelArr[0] is the play panel in scene.Build's order.
		t.transform.parent=loadobj.myloadobj.PanelArr[0].transform;
		t.GetComponent<Destroytihs>().destroygameobj();
	}
}
