/*
 * Runs the game's flow from the menu to a race and back, all from one scene object. A coroutine
 * instantiates the objs prefabs one per frame while filling the pp slider. Once the static
 * IsresetSuccess flag is set, Update runs the car showcase, the loading-panel fade and any pending
 * reset every frame. The player pages through the cars by carindex, which selects each car's
 * purchase state, stats and showcase position. SelctCarToPlay starts a race, and GameOverToMain
 * returns to the menu by setting isreset, which resetDate consumes on a later frame. Panels are
 * reached by index in PanelArr, and shared state lives in informationsave.MyinformationSave,
 * UImanger.myuimanger and producedAICar.
 */
using System.Collections;
using UnityEngine;

public class loadobj : MonoBehaviour
{


	/// <summary>
	/// Loading progress bar. resetsence adds 0.1 per prefab, so with six prefabs it ends at 0.6.
	/// </summary>
	public UISlider pp;

	/// <summary>
	/// Static flag raised just before the last prefab is instantiated. Nothing in this class clears
	/// it, so from then on the post-loading block in Update runs every frame.
	/// </summary>
	public static bool IsresetSuccess;

	public Transform[] objs = new Transform[6];

	/// <summary>
	/// The code uses indexes 0 to 5, so the assigned array must hold at least six panels. Panel 0
	/// is shown during a race, 1 fades and hides after loading, 2 is activated after loading, 3
	/// holds UISelectCar, 4 is shown at race end and 5 shows the quit countdown.
	/// </summary>
	public UIPanel[] PanelArr = new UIPanel[3];

	/// <summary>
	/// Showcase cars, indexed by carindex from 0 to 4. The reset methods place car i at x = 6 * i.
	/// </summary>
	public Transform[] cars = new Transform[5];

	/// <summary>
	/// Set by SelctCarToPlay and nulled by GameOverToMain. SaveDate, buyrevive and PLayUIToOverUI
	/// dereference it, so they need a race in progress.
	/// </summary>
	public Transform selectCar;

	public static Transform _finalycar;

	public int carindex;

	/// <summary>
	/// Looked up by name after loading if unassigned. SelctCarToPlay and GameOverToMain switch its
	/// Camera on and off.
	/// </summary>
	public Transform _maincamera;

	public Transform _cameracenter;

	public Material UItex;

	public bool isquit;

	/// <summary>
	/// Count of lives bought for the next race. It starts at 1, buyLife caps it at 5, and both
	/// reset methods set it back to 1.
	/// </summary>
	public int CarLife = 1;

	/// <summary>
	/// Unscaled seconds since the quit countdown began. canclequit zeroes it.
	/// </summary>
	private float time_quit;

	/// <summary>
	/// Set by GameOverToMain and consumed by resetDate.
	/// </summary>
	public bool isreset;

	public static loadobj myloadobj = null;

	private void Start()
	{
		myloadobj = this;
		this.isquit = false;
		// Loading runs across frames, so Update does nothing post-loading until IsresetSuccess is
		// raised.
		base.StartCoroutine(this.resetsence());
		this.printLanguage();
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	private void printLanguage()
	{
		Debug.Log(Application.systemLanguage);
	}

	private void Update()
	{
		// Before a race, rewinds each car's peoplebody rotation tween every frame, which holds it
		// at its start pose. The check skips this while the first slot is still empty.
		if (!informationsave.MyinformationSave.isGameStart && this.cars[0] != null)
		{
			for (int i = 0; i < this.cars.Length; i++)
			{
				this.cars[i].GetComponent<CarControl>().peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
			}
		}
		// After loading, this runs every frame: it keeps playing panel 1's fade (stoploadui hides
		// it when the tween finishes), keeps panel 2 active, eases the showcase and applies any
		// pending reset.
		if (loadobj.IsresetSuccess)
		{
			if (_maincamera == null)
			{
				// Needs a live object with exactly this clone name, or transform throws.
				_maincamera = GameObject.Find("Main Camera(Clone)").transform;
			}
			this.PanelArr[1].GetComponent<TweenAlpha>().Play();
			EventDelegate.Add(this.PanelArr[1].GetComponent<TweenAlpha>().onFinished, this.stoploadui);
			this.PanelArr[2].gameObject.SetActive(true);
			this.SelectCar_UI();
			this.resetDate();
        }
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While the countdown shows, further Escape presses are ignored, and this early return
			// also skips that frame's countdown step.
			if (this.isquit)
			{
				return;
			}
			// Outside a race (panel 0 inactive), Escape opens the inside push. During a race, it
			// toggles pause.
			if (!this.PanelArr[0].gameObject.activeSelf)
			{
				TextureADEvent._TextureADEvent.InsidePushOpen();
			}
			else
			{
				this.GamePause();
			}
			this.isquit = true;
			print("esc =========================");
		}
		if (this.isquit)
		{
			this.myGameQuit();
		}
	}

	/// <summary>
	/// Three-second quit countdown. It adds unscaledDeltaTime, not deltaTime, so it keeps counting
	/// while GamePause has set timeScale to 0.
	/// </summary>
	private void myGameQuit()
	{
		this.time_quit += Time.unscaledDeltaTime;
		this.PanelArr[5].gameObject.SetActive(true);
		// Example: after 1.2 s, remaining is 1.8 and shows as "2" under f0 rounding. Clamping
		// holds the label at 0 once time_quit passes 3.
		float remaining = Mathf.Clamp(3f - this.time_quit, 0f, 3f);
		UImanger.myuimanger._num.text = remaining.ToString("f0");
		// The quit button stays grey with its collider off until the count reaches zero, then
		// turns white and takes clicks.
		if (remaining > 0f)
		{
			UImanger.myuimanger.quitButton.GetComponentInChildren<UISprite>().color = new Color(0.23f, 0.23f, 0.23f, 1f);
			UImanger.myuimanger.quitButton.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			UImanger.myuimanger.quitButton.GetComponentInChildren<UISprite>().color = Color.white;
			UImanger.myuimanger._num.text = null;
			UImanger.myuimanger.quitButton.GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void quit()
	{
		Application.Quit();
	}

	public void canclequit()
	{
		// Undoes both the pause and the countdown, so the next Escape starts a fresh three-second
		// count from zero.
		Time.timeScale = 1f;
		this.time_quit = 0f;
		print(this.time_quit);
		informationsave.MyinformationSave.isPause = false;
		this.isquit = false;
		this.PanelArr[5].gameObject.SetActive(false);
	}

	private void stoploadui()
	{
		this.PanelArr[1].gameObject.SetActive(false);
	}

	/// <summary>
	/// Instantiates objs one per frame, because yielding a plain object makes Unity resume on the
	/// next frame. Menu music starts after the last prefab.
	/// </summary>
	private IEnumerator resetsence()
	{
		int i = 0;
		while (i < this.objs.Length)
		{
			// i = 0 gives 0.1 and i = 5 gives 0.6.
			this.pp.value = 0.1f * (i + 1);
			// Raised on the last index, before that prefab is created, so Update's post-loading
			// block can start while it is still being instantiated.
			if (i >= this.objs.Length - 1)
			{
				loadobj.IsresetSuccess = true;
			}
			yield return Instantiate(this.objs[i]);
			i++;
		}
		soundControl.m_soundControl.playMenuBackgroundSound();
	}

	private void SelectCar_UI()
	{
		// Eases this object toward x = 6 * carindex, the x where the reset methods put that car.
		// With t = 2 * deltaTime at 60 fps, about 3% of the gap closes each frame. An index
		// outside 0..4 leaves it still.
		switch (this.carindex)
		{
		case 0:
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, 50f, 0f), 2f * Time.deltaTime);
			break;
		case 1:
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(6f, 50f, 0f), 2f * Time.deltaTime);
			break;
		case 2:
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(12f, 50f, 0f), 2f * Time.deltaTime);
			break;
		case 3:
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(18f, 50f, 0f), 2f * Time.deltaTime);
			break;
		case 4:
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(24f, 50f, 0f), 2f * Time.deltaTime);
			break;
		}
	}

	/// <summary>
	/// Opens car select for the current carindex. The car shows as locked or unlocked by
	/// Car_isbuyindex == 1, then its hearts, the gold and the car data are refreshed.
	/// </summary>
	public void Button_Main_Gamestart()
	{
		this.PanelArr[3].gameObject.SetActive(true);
		this.PanelArr[2].GetComponent<TweenAlpha>().PlayForward();
		if (informationsave.MyinformationSave.Car_isbuyindex[this.carindex] == 1)
		{
			this.PanelArr[3].GetComponent<UISelectCar>().unlockCar();
		}
		else
		{
			this.PanelArr[3].GetComponent<UISelectCar>().lockCar(this.carindex);
		}
		this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
		this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
		this.PanelArr[3].GetComponent<UISelectCar>().refreshCarData(this.cars[this.carindex], this.carindex);
	}

	/// <summary>
	/// Steps back one car, stopping at 0. It zeroes the spin, refreshes the panel and sets the
	/// shown car to the (0, -90, 10) showcase pose used by the reset methods.
	/// </summary>
	public void PreviouCar()
	{
		if (this.carindex > 0)
		{
			this.carindex--;
		}
		base.transform.GetComponent<SpinWithMouse>().speed = 0f;
		if (informationsave.MyinformationSave.Car_isbuyindex[this.carindex] == 1)
		{
			this.PanelArr[3].GetComponent<UISelectCar>().unlockCar();
		}
		else
		{
			this.PanelArr[3].GetComponent<UISelectCar>().lockCar(this.carindex);
		}
		this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
		this.PanelArr[3].GetComponent<UISelectCar>().refreshCarData(this.cars[this.carindex], this.carindex);
		this.cars[this.carindex].localEulerAngles = new Vector3(0f, -90f, 10f);
	}

	/// <summary>
	/// Same as PreviouCar but forward, stopping at index 4, the last of the five cars.
	/// </summary>
	public void NextCar()
	{
		if (this.carindex < 4)
		{
			this.carindex++;
		}
		base.transform.GetComponent<SpinWithMouse>().speed = 0f;
		if (informationsave.MyinformationSave.Car_isbuyindex[this.carindex] == 1)
		{
			this.PanelArr[3].GetComponent<UISelectCar>().unlockCar();
		}
		else
		{
			this.PanelArr[3].GetComponent<UISelectCar>().lockCar(this.carindex);
		}
		this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
		this.PanelArr[3].GetComponent<UISelectCar>().refreshCarData(this.cars[this.carindex], this.carindex);
		this.cars[this.carindex].localEulerAngles = new Vector3(0f, -90f, 10f);
	}

	/// <summary>
	/// Starts a race with cars[carindex]. Other cars are hidden with Mylife back to 1. The chosen
	/// car moves to the origin at scale 1.3 with its collider and Playerbody on. Then the game is
	/// flagged as started, the camera is enabled and AI traffic begins.
	/// </summary>
	public void SelctCarToPlay()
	{
		this.PanelArr[0].gameObject.SetActive(true);
		this.PanelArr[0].alpha = 1f;
		this.PanelArr[3].gameObject.SetActive(false);
		this.selectCar = this.cars[this.carindex];
		for (int i = 0; i < this.cars.Length; i++)
		{
			if (i != this.carindex)
			{
				this.cars[i].GetComponent<CarControl>().Mylife = 1;
				this.cars[i].gameObject.SetActive(false);
			}
			else
			{
				this.cars[i].transform.position = Vector3.zero;
				this.cars[i].localEulerAngles = Vector3.zero;
				this.cars[i].GetComponent<BoxCollider>().enabled = true;
				this.cars[i].transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				this.cars[i].GetComponent<CarControl>().Playerbody.SetActive(true);
			}
		}
		informationsave.MyinformationSave.isGameStart = true;
		this._maincamera.GetComponent<Camera>().enabled = true;
		producedAICar.getInstance().startGame();
		cars[carindex].GetComponent<CarControl>().AcrossACCReset();
	}

	/// <summary>
	/// Returns to car select. It clears selectCar and shows every car with its collider off.
	/// Setting isreset makes the next Update's resetDate restore the chosen car, the AI cars and
	/// the road.
	/// </summary>
	public void GameOverToMain()
	{
		cars[carindex].GetComponent<CarControl>().AcrossACCReset();
		_maincamera.GetComponent<Camera>().enabled = false;
		informationsave.MyinformationSave.isGameStart = false;
		PanelArr[4].gameObject.SetActive(false);
		PanelArr[0].alpha = 0f;
		PanelArr[3].gameObject.SetActive(true);
		PanelArr[5].gameObject.SetActive(false);
		isreset = true;
		selectCar = null;
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].gameObject.SetActive(true);
			cars[i].GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Needs CarLife below 5, the current car owned and at least 1000 gold. Each buy adds one life
	/// to every car. From CarLife 1, four buys reach 5 and take a freshly reset car's Mylife from 1
	/// to 5.
	/// </summary>
	public void buyLife()
	{
		if (this.CarLife < 5 && informationsave.MyinformationSave.Car_isbuyindex[this.carindex] == 1 && informationsave.MyinformationSave.LoadMoney() >= 1000)
		{
			informationsave.MyinformationSave.SaveMoney(-1000);
			this.CarLife++;
			this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
			for (int i = 0; i < this.cars.Length; i++)
			{
				this.cars[i].GetComponent<CarControl>().Mylife++;
			}
			this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
        }
	}

	/// <summary>
	/// Spends 5000 to set Isbuylife on the racing car. When money is short, UImanger shows its
	/// no-money notice instead.
	/// </summary>
	public void buyrevive()
	{
		if (informationsave.MyinformationSave.LoadMoney() >= 5000)
		{
			informationsave.MyinformationSave.SaveMoney(-5000);
			this.selectCar.GetComponent<CarControl>().Isbuylife = true;
		}
		else
		{
			UImanger.myuimanger.Nomoney();
        }
	}

	/// <summary>
	/// Ends a race: rewinds the rider tween, saves through the selected car, then swaps panel 0 for
	/// panel 4.
	/// </summary>
	public void PLayUIToOverUI()
	{
		this.cars[this.carindex].GetComponent<CarControl>().peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
		this.SaveDate();
		this.PanelArr[0].gameObject.SetActive(false);
		this.PanelArr[4].gameObject.SetActive(true);
    }

	/// <summary>
	/// Restores car i to its menu state. It clears the run, score, timer and effect fields, reruns
	/// oilsetup, applies the per-car stat table and poses the car on the showcase row. It also
	/// resets CarLife, the interstitial flag and the AI special time.
	/// </summary>
	private void resetCarpos(int i)
	{
		this.CarLife = 1;
		UImanger._isDisplayInterstitial = false;
		producedAICar.getInstance().endingSpecialTime();
		this.cars[i].GetComponent<CarControl>()._Carbody.localPosition = Vector3.zero;
		this.cars[i].GetComponent<CarControl>().Resettime();
		this.cars[i].GetComponent<CarControl>().isboth = false;
		this.cars[i].GetComponent<CarControl>().Mylife = 1;
		this.cars[i].GetComponent<CarControl>().Isdead = false;
		this.cars[i].GetComponent<CarControl>()._shijian = 0f;
		this.cars[i].GetComponent<CarControl>().timeforUI = 0f;
		this.cars[i].GetComponent<CarControl>().gametime = 0f;
		this.cars[i].GetComponent<CarControl>().oilsetup();
		this.cars[i].GetComponent<CarControl>().runedDisntance = 0f;
		this.cars[i].GetComponent<CarControl>()._speedup_times = 1f;
		this.cars[i].GetComponent<CarControl>()._effect_n2o.SetActive(false);
		this.cars[i].GetComponent<CarControl>()._effect_speedline.SetActive(false);
		this.cars[i].GetComponent<CarControl>().temporarypos = Vector3.zero;
		this.cars[i].GetComponent<CarControl>().runscore = 0f;
		this.cars[i].GetComponent<CarControl>().temporaryscoreforUI = 0f;
		this.cars[i].GetComponent<CarControl>()._dangerousCargold = 0f;
		this.cars[i].GetComponent<CarControl>().isboth = false;
		this.cars[i].GetComponent<CarControl>().peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
		this.cars[i].GetComponent<CarControl>().Playerbody.SetActive(false);
		this.cars[i].GetComponent<CarControl>().specialCount = 1;
		this.cars[i].GetComponent<CarControl>().currentspeedscale = 0f;
		// Stats rise with index. Car 0 gets oil boxes 2 and 4 with speed scale 0.52 to 1.32, while
		// car 4 gets 9 and 9 with 0.83 to 1.58.
		switch (i)
		{
		case 0:
			this.cars[0].GetComponent<CarControl>().master_oilboxnum = 2f;
			this.cars[0].GetComponent<CarControl>().auxiliary_oilboxnum = 4f;
			this.cars[0].GetComponent<CarControl>().maxSpeedscale = 1.32f;
			this.cars[0].GetComponent<CarControl>().minSpeedScale = 0.52f;
			break;
		case 1:
			this.cars[1].GetComponent<CarControl>().master_oilboxnum = 3f;
			this.cars[1].GetComponent<CarControl>().auxiliary_oilboxnum = 5f;
			this.cars[1].GetComponent<CarControl>().maxSpeedscale = 1.385f;
			this.cars[1].GetComponent<CarControl>().minSpeedScale = 0.585f;
			break;
		case 2:
			this.cars[2].GetComponent<CarControl>().master_oilboxnum = 5f;
			this.cars[2].GetComponent<CarControl>().auxiliary_oilboxnum = 6f;
			this.cars[2].GetComponent<CarControl>().maxSpeedscale = 1.4f;
			this.cars[2].GetComponent<CarControl>().minSpeedScale = 0.72f;
			break;
		case 3:
			this.cars[3].GetComponent<CarControl>().master_oilboxnum = 7f;
			this.cars[3].GetComponent<CarControl>().auxiliary_oilboxnum = 7f;
			this.cars[3].GetComponent<CarControl>().maxSpeedscale = 1.53f;
			this.cars[3].GetComponent<CarControl>().minSpeedScale = 0.785f;
			break;
		case 4:
			this.cars[4].GetComponent<CarControl>().master_oilboxnum = 9f;
			this.cars[4].GetComponent<CarControl>().auxiliary_oilboxnum = 9f;
			this.cars[4].GetComponent<CarControl>().maxSpeedscale = 1.58f;
			this.cars[4].GetComponent<CarControl>().minSpeedScale = 0.83f;
			break;
		}
		// Showcase row spaced 6 apart on x; car 2, for example, goes to (12, 49.58, 8).
		this.cars[i].position = new Vector3(6 * i, 49.58f, 8f);
		this.cars[i].localEulerAngles = new Vector3(0f, -90f, 10f);
		this.cars[i].localScale = new Vector3(1.2f, 1.2f, 1.2f);

		// GetComponentsInChildren includes the car's own transform, so a root tagged Carbody is
		// zeroed too.
		foreach (Transform child in this.cars[i].GetComponentsInChildren<Transform>())
		{
			if (child.tag == "Carbody")
			{
				child.localEulerAngles = Vector3.zero;
			}
		}

		// Hearts show the carindex car. When called from resetDate this is car i, now at Mylife 1.
		this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
		this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
	}

	/// <summary>
	/// Applies the same restore as resetCarpos to every car in turn, with the same stat table and
	/// showcase row.
	/// </summary>
	private void ResetCarPosition()
	{
		this.CarLife = 1;
		producedAICar.getInstance().endingSpecialTime();
		UImanger._isDisplayInterstitial = false;
		for (int i = 0; i < this.cars.Length; i++)
		{
			this.cars[i].GetComponent<CarControl>().Resettime();
			this.cars[i].GetComponent<CarControl>().isboth = false;
			this.cars[i].GetComponent<CarControl>().Mylife = 1;
			this.cars[i].GetComponent<CarControl>().Isdead = false;
			this.cars[i].GetComponent<CarControl>()._shijian = 0f;
			this.cars[i].GetComponent<CarControl>().timeforUI = 0f;
			this.cars[i].GetComponent<CarControl>().gametime = 0f;
			this.cars[i].GetComponent<CarControl>().oilsetup();
			this.cars[i].GetComponent<CarControl>().runedDisntance = 0f;
			this.cars[i].GetComponent<CarControl>()._speedup_times = 1f;
			this.cars[i].GetComponent<CarControl>()._effect_n2o.SetActive(false);
			this.cars[i].GetComponent<CarControl>()._effect_speedline.SetActive(false);
			this.cars[i].GetComponent<CarControl>().temporarypos = Vector3.zero;
			this.cars[i].GetComponent<CarControl>().runscore = 0f;
			this.cars[i].GetComponent<CarControl>().temporaryscoreforUI = 0f;
			this.cars[i].GetComponent<CarControl>()._dangerousCargold = 0f;
			this.cars[i].GetComponent<CarControl>().isboth = false;
			this.cars[i].GetComponent<CarControl>().specialCount = 1;
			this.cars[i].GetComponent<CarControl>().peoplebody.GetComponent<TweenRotation>().ResetToBeginning();
			this.cars[i].GetComponent<CarControl>().Playerbody.SetActive(false);
			this.cars[i].GetComponent<CarControl>().currentspeedscale = 0f;
			switch (i)
			{
			case 0:
				this.cars[0].GetComponent<CarControl>().master_oilboxnum = 2f;
				this.cars[0].GetComponent<CarControl>().auxiliary_oilboxnum = 4f;
				this.cars[0].GetComponent<CarControl>().maxSpeedscale = 1.32f;
				this.cars[0].GetComponent<CarControl>().minSpeedScale = 0.52f;
				break;
			case 1:
				this.cars[1].GetComponent<CarControl>().master_oilboxnum = 3f;
				this.cars[1].GetComponent<CarControl>().auxiliary_oilboxnum = 5f;
				this.cars[1].GetComponent<CarControl>().maxSpeedscale = 1.385f;
				this.cars[1].GetComponent<CarControl>().minSpeedScale = 0.585f;
				break;
			case 2:
				this.cars[2].GetComponent<CarControl>().master_oilboxnum = 5f;
				this.cars[2].GetComponent<CarControl>().auxiliary_oilboxnum = 6f;
				this.cars[2].GetComponent<CarControl>().maxSpeedscale = 1.4f;
				this.cars[2].GetComponent<CarControl>().minSpeedScale = 0.72f;
				break;
			case 3:
				this.cars[3].GetComponent<CarControl>().master_oilboxnum = 7f;
				this.cars[3].GetComponent<CarControl>().auxiliary_oilboxnum = 7f;
				this.cars[3].GetComponent<CarControl>().maxSpeedscale = 1.53f;
				this.cars[3].GetComponent<CarControl>().minSpeedScale = 0.785f;
				break;
			case 4:
				this.cars[4].GetComponent<CarControl>().master_oilboxnum = 9f;
				this.cars[4].GetComponent<CarControl>().auxiliary_oilboxnum = 9f;
				this.cars[4].GetComponent<CarControl>().maxSpeedscale = 1.58f;
				this.cars[4].GetComponent<CarControl>().minSpeedScale = 0.83f;
				break;
			}
			this.cars[i].position = new Vector3(6 * i, 49.58f, 8f);
			this.cars[i].localEulerAngles = new Vector3(0f, -90f, 10f);
			this.cars[i].localScale = new Vector3(1.2f, 1.2f, 1.2f);

			foreach (Transform child in this.cars[i].GetComponentsInChildren<Transform>())
			{
				if (child.tag == "Carbody")
				{
					child.localEulerAngles = Vector3.zero;
				}
			}

			// Runs once per car, and each pass shows the carindex car's hearts and the current
			// gold.
			this.PanelArr[3].GetComponent<UISelectCar>().refreshHeart(this.cars[this.carindex].GetComponent<CarControl>().Mylife);
			this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
		}
	}

	private void resetDate()
	{
		// Reached only from Update's post-loading block, so a reset waits until loading has
		// finished.
		if (this.isreset)
		{
			// Clears AI traffic before the player car and the road are repositioned.
			producedAICar.getInstance().destroyAll();
			this.resetCarpos(this.carindex);
			roadcreate.myroadcreate.ResetRoadPosition();
			this.isreset = false;
		}
	}

	/// <summary>
	/// Toggles pause; timeScale 0 freezes deltaTime-based motion but not the unscaledDeltaTime quit
	/// countdown.
	/// </summary>
	public void GamePause()
	{
		informationsave.MyinformationSave.isPause = !informationsave.MyinformationSave.isPause;
		if (informationsave.MyinformationSave.isPause)
		{
			// Pausing also triggers the ad call and stops the waiting and speed-up car sounds.
			// Resuming only restores timeScale.
			TextureADEvent._TextureADEvent.admob2H5Aad();
			Time.timeScale = 0f;
			print("pause");
			soundControl.m_soundControl.closedCarWaitSound();
			soundControl.m_soundControl.closedCarSpeedUpSound();
		}
		else if (!informationsave.MyinformationSave.isPause)
		{
			print("start");
			Time.timeScale = 1f;
		}
	}

	public void SwitchCamera()
	{
		informationsave.MyinformationSave.isSwitchCamera = !informationsave.MyinformationSave.isSwitchCamera;
	}

	public void SaveDate()
	{
		this.selectCar.GetComponent<CarControl>().SaveDate();
	}

	public void AdmobScreen()
	{
		TextureADEvent._TextureADEvent.admob2H5Aad();
	}

	public void Share()
	{
		GooglemobEvent.share();
	}

	public void RateEvent()
	{
		GooglemobEvent.Rate();
	}

	public void Button_SelectCar_Back()
	{
		this.PanelArr[3].gameObject.SetActive(false);
		this.PanelArr[2].GetComponent<TweenAlpha>().PlayReverse();
	}

	public void Button_SelectCar_Share()
	{
		this.PanelArr[3].gameObject.SetActive(false);
		this.PanelArr[2].GetComponent<TweenAlpha>().PlayReverse();
    }

	/// <summary>
	/// Adds 100000 gold at no cost and refreshes the gold display.
	/// </summary>
	public void Button_SelectCar_Gold()
	{
		informationsave.MyinformationSave.SaveMoney(100000);
		this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
    }

	/// <summary>
	/// Buys the current car if the saved gold covers its price.
	/// </summary>
	public void Button_UnlockCar()
	{
		int price = 0;
		// Prices by index are 1000, 20000, 100000, 300000 and 1000000. An index outside 0..4
		// leaves the price at 0.
		switch (this.carindex)
		{
		case 0:
			price = 1000;
			break;
		case 1:
			price = 20000;
			break;
		case 2:
			price = 100000;
			break;
		case 3:
			price = 300000;
			break;
		case 4:
			price = 1000000;
			break;
		}
		// Example: carindex 2 with 150000 gold pays 100000, leaving 50000, records the purchase
		// and unlocks the car. With less gold, nothing happens.
		if (informationsave.MyinformationSave.LoadMoney() >= price)
		{
			informationsave.MyinformationSave.SaveMoney(-price);
			informationsave.MyinformationSave.buy(this.carindex, price);
			this.PanelArr[3].GetComponent<UISelectCar>().refreshGold(informationsave.MyinformationSave.LoadMoney());
			this.PanelArr[3].GetComponent<UISelectCar>().unlockCar();
        }
	}
}
