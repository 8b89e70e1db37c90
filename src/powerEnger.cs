/*
 * Tracks which lane its car is in from x at each physics step during a race, and exposes this
 * through a static instance. On entering areas tagged leftArea or rightArea it asks producedAICar
 * for new traffic, and it destroys those area objects as it leaves them.
 */
using UnityEngine;

public class powerEnger : MonoBehaviour
{


	public float distance;

	public float speed;

	private int count = 1;

	private int areaFlag;

	private int carRoad = 1;

	public static powerEnger m_powerEnger;

	private void Start()
	{
		powerEnger.m_powerEnger = this;
	}

	private void FixedUpdate()
	{
		if (informationsave.MyinformationSave.isGameStart)
		{
			this.carPositionX();
		}
	}

	private void carPositionX()
	{
		// x in (-5, 0) is lane 1, (-10, -5) is lane 2 and above 0 is lane 3. Exactly 0, exactly
		// -5, or -10 and below keeps the previous lane.
		if (base.transform.position.x < 0f && base.transform.position.x > -5f)
		{
			this.carRoad = 1;
		}
		else if (base.transform.position.x < -5f && base.transform.position.x > -10f)
		{
			this.carRoad = 2;
		}
		else if (base.transform.position.x > 0f)
		{
			this.carRoad = 3;
		}
	}

	public int getCarRoad()
	{
		return this.carRoad;
	}

	public static powerEnger getInstance()
	{
		return powerEnger.m_powerEnger;
	}

	private void OnTriggerEnter(Collider other)
	{
		print("11111");
		if (other.collider.tag == "leftArea")
		{
			producedAICar.getInstance().isNewleftCar = true;
			producedAICar.getInstance().newCars();
		}
		if (other.collider.tag == "rightArea")
		{
			producedAICar.getInstance().isNewRightCar = true;
			producedAICar.getInstance().newCars();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.collider.tag == "leftArea")
		{
			Destroy(other.collider.gameObject);
		}
		if (other.collider.tag == "rightArea")
		{
			Destroy(other.collider.gameObject);
		}
	}
}
