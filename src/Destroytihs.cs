using UnityEngine;

public class Destroytihs : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys this object after time seconds; 0 means at the end of the frame.
	/// </summary>
	public void destroygameobj(){
		DestroyObject(this.gameObject,time);
	}
	

}
