/*
 * Fills the car-select panel: hearts and coins from passed values, oil and speed from a car's
 * CarControl. It also switches between the owned view and the locked view, which shows the price.
 */
using UnityEngine;

/// <summary>
/// 选车界面：生命、金币、已买 / 未买两种显示和车的数据。
/// </summary>
public class UISelectCar : MonoBehaviour {
	//与 loadobj.Button_UnlockCar 的价格相同
	int[] prices={1000,20000,100000,300000,1000000};

	public UILabel heart,gold,price,oil,speed;
	//已买：开始和买生命
	public GameObject unlockedView;
	//未买：价格和解锁
	public GameObject lockedView;

	public void refreshHeart(int life){
		heart.text=life.ToString();
	}

	public void refreshGold(int money){
		gold.text=money.ToString();
	}

	public void unlockCar(){
		unlockedView.SetActive(true);
		lockedView.SetActive(false);
	}

	public void lockCar(int index){
		unlockedView.SetActive(false);
		lockedView.SetActive(true);
		// index must be 0–4. For example, lockCar(2) shows 100000.
		price.text=prices[index].ToString();
	}

	public void refreshCarData(Transform car,int index){
		CarControl cc=car.GetComponent<CarControl>();
		oil.text=cc.master_oilboxnum+" + "+cc.auxiliary_oilboxnum;
		// For example, a maxSpeedscale of 1.4 shows as 140.
		speed.text=(cc.maxSpeedscale*100).ToString("f0");
	}
}
