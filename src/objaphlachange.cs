/*
 * Blinks a car's obj for _totaltime seconds after CarFlash(true) and ignores collisions between
 * layers 8 and 9 meanwhile, then restores both. Update only blinks while this object is active,
 * its CarControl has a nonzero Mylife and the game has started. Otherwise it resets every frame.
 */
using UnityEngine;

public class objaphlachange : MonoBehaviour
{


	public GameObject obj;

	private float time;

	private float alltime;

	private bool _isflash;

	public float _intervaltime = 0.25f;

	public float _totaltime = 5f;

	private float interal_time;

	private void Start()
	{
		this.interal_time = this._intervaltime;
	}

	private void Update()
	{
		if (this._isflash && base.gameObject.activeSelf && base.gameObject.GetComponent<CarControl>().Mylife != 0 && informationsave.MyinformationSave.isGameStart)
		{
			Physics.IgnoreLayerCollision(8, 9, true);
			this.alltime += Time.deltaTime;
			this.time += Time.deltaTime;
			// The interval decays toward 0, so blinking quickens. Phase is time mod two intervals:
			// with 0.25 s, time 0.1 hides obj and time 0.3 shows it.
			this._intervaltime = Mathf.Lerp(this._intervaltime, 0f, 0.2f * Time.deltaTime);
			float phase = this.time % (this._intervaltime * 2f);
			if (phase < this._intervaltime)
			{
				this.obj.SetActive(false);
			}
			if (phase > this._intervaltime)
			{
				this.obj.SetActive(true);
			}
			if (this.alltime >= this._totaltime)
			{
				Physics.IgnoreLayerCollision(8, 9, false);
				this.obj.SetActive(true);
				this._isflash = false;
				this.alltime = 0f;
				this.time = 0f;
				this._intervaltime = this.interal_time;
			}
		}
		else
		{
			Physics.IgnoreLayerCollision(8, 9, false);
			this._isflash = false;
			this.alltime = 0f;
			this.time = 0f;
			this._intervaltime = this.interal_time;
			this.obj.SetActive(true);
		}
	}

	private void CarFlash(bool isflash)
	{
		this._isflash = isflash;
	}
}
