/*
 * Passes interstitial requests to GooglemobEvent.showAD and shows the quit screen's own ad
 * picture. The static instance is set in Awake.
 */
using UnityEngine;

/// <summary>
/// 广告：插屏广告交给 GooglemobEvent.showAD；退出界面上打开游戏自己的广告图。
/// </summary>
public class TextureADEvent : MonoBehaviour {
	public static TextureADEvent _TextureADEvent;

	//退出界面上的广告图
	public GameObject adPicture;

	void Awake(){
		_TextureADEvent=this;
	}

	public void admob2H5Aad(){
		GooglemobEvent.showAD();
	}

	public void InsidePushOpen(){
		adPicture.SetActive(true);
	}
}
