/*
 * Static helpers that, on Android, get Unity's current activity through UnityPlayer and call a
 * named Java method on it: show an interstitial ad, quit, share or rate. On other platforms showAD
 * only logs, and the other three do nothing.
 */
using UnityEngine;

public class GooglemobEvent : MonoBehaviour {

	public static void showAD(){
		if(Application.platform==RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// The method name must match a method defined on the activity's Java class.
			jo.Call("ShowInterstitialAd");
		}
		else{
			Debug.Log("admob success");
		}
	}

	public static void appquit(){
		if(Application.platform==RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("appquit");
		}
	}
	public static void share(){
		if(Application.platform==RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("share");
		}
	}
	public static void Rate(){
		if(Application.platform==RuntimePlatform.Android){
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("showRate");
		}
	}
}
