/*
 * Tests the end of a run: death, the revive, giving up, going back to the menu, pause, the Escape
 * quit countdown, the camera switch and the Android calls. Each test builds a scene through
 * scenetest's Start or Drive, feeds commands through Run or Log, and checks car fields, the text
 * those calls return, soundControl.m_soundControl's sources and the saved coins. State is shared
 * through statics such as informationsave.MyinformationSave, Time.timeScale and
 * Application.platform. Some tests set CarControl fields directly (Mylife, oil values, position)
 * to reach a case quickly.
 */
using UnityEngine;
using Xunit;

public class end : scenetest
{
	[Fact]
	public void death_stops_the_engine_and_offers_a_revive_with_one_ad()
	{
		CarControl car = Drive();
		Run("touch Stationary", "wait 2");
		// Setting the life count to zero while the touch holds the boost checks that death stops
		// both engine sounds, not just the idle one.
		car.Mylife = 0;
		string log = Log("wait 2");
		Assert.True(car.Isdead);
		Assert.False(soundControl.m_soundControl.carSpeedUp.isPlaying);
		Assert.False(soundControl.m_soundControl.carWait.isPlaying);
		Assert.Contains("tip: Revive for 5000 coins?", commands.Screen());
		// Exactly one "admob success" in the log is expected, so death must show the ad once and
		// not on every step the car lies dead.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "admob success"));
	}

	[Fact]
	public void a_revive_costs_5000_and_drives_on()
	{
		CarControl car = Drive();
		Run("wait 2");
		// Both tanks are emptied to kill the car through fuel rather than lives; after the revive
		// the auxiliary tank must be above 0.3, so a revive from an empty tank refills it.
		car.masteroilvalueFORUI = car.auxiliaryoilvalueFORUI = 0;
		Run("wait 2");
		Assert.True(car.Isdead);
		string screen = Run("buyrevive", "wait 2");
		Assert.Equal(94000, informationsave.MyinformationSave.LoadMoney());
		Assert.False(car.Isdead);
		Assert.Equal(1, car.Mylife);
		Assert.True(car.auxiliaryoilvalueFORUI > 0.3f);
		// The revive tip must be gone from the screen once the car drives on.
		Assert.DoesNotContain("Revive", screen);
		float z = car.transform.position.z;
		Run("wait 1");
		Assert.True(car.transform.position.z > z);
	}

	[Fact]
	public void a_revive_keeps_the_oil_unless_the_auxiliary_tank_is_empty_and_needs_5000_coins()
	{
		// Gold gives 100000 coins and the third car (index 2) costs 100000, so unlocking it leaves
		// exactly 0 coins and the first revive must fail.
		Start("wait 1", "Button_Main_Gamestart", "Button_SelectCar_Gold", "NextCar", "NextCar", "Button_UnlockCar", "SelctCarToPlay");
		CarControl car = Car;
		Run("wait 2");
		car.Mylife = 0;
		string screen = Run("wait 2", "buyrevive");
		Assert.Contains("tip: Not enough coins", screen);
		Run("wait 2");
		Assert.True(car.Isdead);
		informationsave.MyinformationSave.SaveMoney(5000);
		float oil = car.masteroilvalueFORUI;
		// With both tanks still holding oil, the revive does not refill them, so the master tank
		// keeps draining and ends below its value before the revive.
		Run("buyrevive", "wait 1.1");
		Assert.False(car.Isdead);
		Assert.True(car.masteroilvalueFORUI < oil);
	}

	[Fact]
	public void giving_up_saves_and_shows_the_run()
	{
		CarControl car = Drive();
		Run("wait 3");
		car._dangerousCargold = 2;
		car.runscore = 150;
		car.Mylife = 0;
		// The run's score of 150 must show on the game-over screen and also be stored under the
		// "score" key in PlayerPrefs.
		string screen = Run("wait 2", "PLayUIToOverUI");
		Assert.Contains("== gameover", screen);
		Assert.DoesNotContain("== play", screen);
		Assert.Contains("distance: " + (int)car.runedDisntance + "m\n", screen);
		Assert.Contains("score: 150\n", screen);
		Assert.Contains("cars passed close: 2\n", screen);
		Assert.Equal(150, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void back_to_the_menu_resets_the_car_traffic_and_road_for_a_second_run()
	{
		CarControl car = Drive();
		Run("wait 1");
		// At z 1790 the police pair spawns (1290 + 500 × 1 in the police test), and _shijian at 30
		// is given a speed step to undo, so both the police and maxSpeedscale test the reset.
		car.transform.position = new Vector3(0, 0, 1790);
		car._shijian = 30;
		Run("wait 1.5");
		car.Mylife = 0;
		Run("wait 2", "PLayUIToOverUI");
		Assert.NotNull(GameObject.Find("police1_0"));
		string screen = Run("GameOverToMain");
		Assert.Contains("== selectcar", screen);
		Assert.False(informationsave.MyinformationSave.isGameStart);
		// 1.32 is the car's base maxSpeedscale before any speed step.
		Assert.Equal(1.32f, car.maxSpeedscale);
		Assert.Equal(new Vector3(0, 49.58f, 8), car.transform.position);
		Assert.Null(GameObject.Find("AI1"));
		Assert.Null(GameObject.Find("police1_0"));
		// The road must return to z 0 so the second run starts on fresh road.
		Assert.Equal(0, GameObject.Find("road(Clone)").transform.position.z);
		Assert.Contains("== play", Run("SelctCarToPlay", "wait 2"));
		Assert.True(car.transform.position.z > 0);
	}

	[Fact]
	public void pause_stops_time_and_the_engine_until_pressed_again()
	{
		CarControl car = Drive();
		Run("wait 2");
		Assert.Contains("admob success", Log("GamePause"));
		float z = car.transform.position.z;
		Run("wait 1");
		// While paused the car must not move at all, so its z is compared exactly.
		Assert.Equal(z, car.transform.position.z);
		Assert.False(soundControl.m_soundControl.carWait.isPlaying);
		Run("GamePause", "wait 1");
		Assert.True(car.transform.position.z > z);
	}

	[Fact]
	public void escape_in_a_run_pauses_and_counts_down_to_a_clickable_quit()
	{
		Drive();
		string screen = Run("wait 1", "key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("countdown: 3\n", screen);
		// The quit button starts greyed (red channel 0.23) and refuses clicks until the
		// three-second countdown ends.
		Assert.StartsWith("not clickable", Run("quit"));
		GameObject button = UImanger.myuimanger.quitButton;
		Assert.Equal(0.23f, button.GetComponentInChildren<UISprite>().color.r);
		Run("wait 3");
		Assert.True(button.GetComponent<BoxCollider>().enabled);
		Assert.Equal(1f, button.GetComponentInChildren<UISprite>().color.r);
		screen = Run("canclequit");
		Assert.DoesNotContain("== quitcountdown", screen);
		// Cancelling the quit must restore timeScale to 1 and clear isPause, or the run would stay
		// frozen.
		Assert.Equal(1, Time.timeScale);
		Assert.False(informationsave.MyinformationSave.isPause);
	}

	[Fact]
	public void escape_on_the_menu_shows_the_ad_picture_and_quit_ends_the_game()
	{
		Start("wait 1");
		string screen = Run("key Escape");
		Assert.Contains("ad: (the game's own ad picture)", screen);
		Run("wait 3", "quit");
		Assert.True(commands.quit);
	}

	[Fact]
	public void switching_the_camera_changes_the_view_and_back()
	{
		CarControl car = Drive();
		Run("wait 1");
		Transform camera = commands.main._maincamera;
		cameraFollow follow = camera.GetComponent<cameraFollow>();
		Assert.Equal(car.transform.position + follow.farOffset, camera.position);
		Run("SwitchCamera");
		Assert.Equal(car.transform.position + follow.nearOffset, camera.position);
		Run("SwitchCamera");
		Assert.Equal(car.transform.position + follow.farOffset, camera.position);
	}

	[Fact]
	public void share_rate_and_ads_reach_the_android_activity_only_on_android()
	{
		Start("wait 1");
		string log = Log("Share", "RateEvent", "AdmobScreen");
		Assert.DoesNotContain("android", log);
		Assert.Contains("admob success", log);
		// Application.platform is a static field, so the Android value stays for later code unless
		// something sets it back.
		Application.platform = RuntimePlatform.Android;
		log = Log("Share", "RateEvent", "AdmobScreen");
		// The stub's GetStatic joins "com.unity3d.player.UnityPlayer" and "currentActivity" with a
		// dot, and Call logs "android: " plus that path and the method name.
		Assert.Contains("android: com.unity3d.player.UnityPlayer.currentActivity.share", log);
		Assert.Contains("currentActivity.showRate", log);
		Assert.Contains("currentActivity.ShowInterstitialAd", log);
	}
}
