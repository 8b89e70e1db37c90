/*
 * Plays each sound through its own AudioSource, reached through the static m_soundControl set in
 * Awake. screenClick and screenNormal swap the two engine loops. Each starts its own source only
 * when that source is not already playing, so holding does not restart it, and stops the other.
 */
using UnityEngine;

/// <summary>
/// 声音：每个声音一个 AudioSource。引擎怠速和加速两个声音互换，已在播放的不重新开始。
/// </summary>
public class soundControl : MonoBehaviour {
	public static soundControl m_soundControl;

	public AudioSource menuBackground;
	public AudioSource systemSpeedUp;
	public AudioSource getOil;
	public AudioSource carHurt;
	//车怠速
	public AudioSource carWait;
	//车加速
	public AudioSource carSpeedUp;

	void Awake(){
		m_soundControl=this;
	}

	public void playMenuBackgroundSound(){
		menuBackground.Play();
	}

	public void playSystemSpeedUpSound(){
		systemSpeedUp.Play();
	}

	public void playGetOilSound(){
		getOil.Play();
	}

	public void playCarHurtSound(){
		carHurt.Play();
	}

	//按住屏幕：加速声
	public void screenClick(){
		if(!carSpeedUp.isPlaying){
			carSpeedUp.Play();
		}
		carWait.Stop();
	}

	//松开：怠速声
	public void screenNormal(){
		if(!carWait.isPlaying){
			carWait.Play();
		}
		carSpeedUp.Stop();
	}

	public void closedCarWaitSound(){
		carWait.Stop();
	}

	public void closedCarSpeedUpSound(){
		carSpeedUp.Stop();
	}
}
