/*
 * In LateUpdate, after the cars have moved, puts the camera at a fixed offset behind the selected
 * car. When isSwitchCamera is set it sits closer and lower with a flatter pitch. It does nothing
 * before the game starts.
 */
using UnityEngine;

/// <summary>
/// 跑道上的摄像机跟在选中的车后面；isSwitchCamera 在远近两个视角之间切换。
/// </summary>
public class cameraFollow : MonoBehaviour {
	public Vector3 farOffset=new Vector3(0,6,-12);
	public Vector3 nearOffset=new Vector3(0,2.5f,-5);

	void LateUpdate(){
		Transform car=loadobj.myloadobj.selectCar;
		if(car==null || !informationsave.MyinformationSave.isGameStart){
			return;
		}
		bool near=informationsave.MyinformationSave.isSwitchCamera;
		transform.position=car.position+(near?nearOffset:farOffset);
		transform.localEulerAngles=new Vector3(near?8:15,0,0);
	}
}
