/*
 * Keeps roadCount copies of the road piece end to end along z. Update destroys the first piece
 * while the selected car is more than roadLength+20 past its start, and adds a piece after the
 * last. With the defaults, a car at z 121 drops the piece at 0 and adds one at 300.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 跑道：在选中的车前面不断接上新的路段，每段带 oil、life、leftArea、rightArea 触发器。
/// </summary>
public class roadcreate : MonoBehaviour {
	public static roadcreate myroadcreate;

	public GameObject road;
	public float roadLength=100f;
	public int roadCount=3;

	List<GameObject> roads=new List<GameObject>();

	void Awake(){
		myroadcreate=this;
	}

	void Start(){
		ResetRoadPosition();
	}

	void Update(){
		Transform car=loadobj.myloadobj.selectCar;
		if(car==null){
			return;
		}
		//车走过的路段删掉，在最前面接一段新的
		while(car.position.z>roads[0].transform.position.z+roadLength+20f){
			Destroy(roads[0]);
			roads.RemoveAt(0);
			addRoad(roads[roads.Count-1].transform.position.z+roadLength);
		}
	}

	/// <summary>
	/// Destroys all pieces and lays fresh ones at 0, 100 and 200 with the defaults.
	/// </summary>
	public void ResetRoadPosition(){
		foreach(GameObject r in roads){
			Destroy(r);
		}
		roads.Clear();
		for(int i=0;i<roadCount;i++){
			addRoad(i*roadLength);
		}
	}

	void addRoad(float z){
		GameObject r=Instantiate(road);
		r.transform.position=new Vector3(0,0,z);
		roads.Add(r);
	}
}
