/*
 * Spawns traffic ahead of the selected car and moves it. The cars dictionary maps each spawned
 * copy to its speed; Update moves every copy along +z by speed per second and removes any more
 * than behindDistance behind the player. newCars spawns a car on a side only if that side's flag
 * is set, then clears the flag. Police pairs are also listed in policeCars so endingSpecialTime
 * can remove just them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 路上的车：左边（x &lt; 0）逆行，右边同向、比玩家慢；警车两辆并排。每辆车标签 "AI"，
/// 第 9 层，名字各不相同，落在玩家后面很远就删除。
/// </summary>
public class producedAICar : MonoBehaviour {
	static producedAICar m_producedAICar;

	public bool isNewleftCar=false;
	public bool isNewRightCar=false;

	public GameObject aiCar;
	public GameObject policeCar;
	//逆行车和同向车的速度（每秒）
	public float leftSpeed=20f;
	public float rightSpeed=15f;
	//新车出现在玩家前方多远
	public float aheadDistance=120f;
	//落后玩家多远删除
	public float behindDistance=30f;

	Dictionary<GameObject,float> cars=new Dictionary<GameObject,float>();
	List<GameObject> policeCars=new List<GameObject>();
	int count=0;

	void Awake(){
		m_producedAICar=this;
	}

	public static producedAICar getInstance(){
		return m_producedAICar;
	}

	void Update(){
		Transform player=loadobj.myloadobj.selectCar;
		// The loop runs over a copy of the keys because remove edits the dictionary during it.
		foreach(GameObject car in new List<GameObject>(cars.Keys)){
			car.transform.position+=Vector3.forward*(cars[car]*Time.deltaTime);
			if(player!=null && car.transform.position.z<player.position.z-behindDistance){
				remove(car);
			}
		}
	}

	public void startGame(){
		isNewleftCar=true;
		isNewRightCar=true;
		newCars();
	}

	public void newCars(){
		Transform player=loadobj.myloadobj.selectCar;
		if(isNewleftCar){
			//逆行车不走玩家的车道
			float x;
			// Road 1 gives -7.5, road 2 gives -2.5, and any other value picks one of the two at
			// random.
			switch(player.GetComponent<CarControl>().getCarRoad()){
			case 1:
				x=-7.5f;
				break;
			case 2:
				x=-2.5f;
				break;
			default:
				x=Random.Range(0,2)==0?-2.5f:-7.5f;
				break;
			}
			spawn(aiCar,"AI"+(++count),x,player.position.z+aheadDistance,-leftSpeed);
			isNewleftCar=false;
		}
		if(isNewRightCar){
			// For example, a player at z 40 gets this car at z 160.
			spawn(aiCar,"AI"+(++count),Random.Range(0,2)==0?2.5f:7.5f,player.position.z+aheadDistance,rightSpeed);
			isNewRightCar=false;
		}
	}

	//两辆警车并排
	public void startSpecialTime(int n){
		float z=loadobj.myloadobj.selectCar.position.z+aheadDistance;
		// Both cars share one z, at x 2.5 and 7.5, and are named police{n}_0 and police{n}_1.
		policeCars.Add(spawn(policeCar,"police"+n+"_0",2.5f,z,rightSpeed));
		policeCars.Add(spawn(policeCar,"police"+n+"_1",7.5f,z,rightSpeed));
	}

	public void endingSpecialTime(){
		foreach(GameObject car in policeCars){
			remove(car);
		}
		policeCars.Clear();
	}

	public void destroyAll(){
		foreach(GameObject car in new List<GameObject>(cars.Keys)){
			remove(car);
		}
		// The police cars were also in cars, so they are already gone and only the list needs
		// emptying.
		policeCars.Clear();
	}

	GameObject spawn(GameObject prefab,string name,float x,float z,float speed){
		GameObject car=Instantiate(prefab);
		car.name=name;
		car.tag="AI";
		car.layer=9;
		car.transform.position=new Vector3(x,0,z);
		// A negative speed marks an oncoming car. It is turned 180° about y but still moves by
		// speed along z, that is, towards the player.
		if(speed<0){
			car.transform.localEulerAngles=new Vector3(0,180,0);
		}
		cars.Add(car,speed);
		return car;
	}

	void remove(GameObject car){
		cars.Remove(car);
		Destroy(car);
	}
}
