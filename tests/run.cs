/*
 * Tests the run itself: the start of a run, boost and steering, fuel use, speed steps, the clock,
 * scoring and near misses, pickups, crashes, traffic and police spawns, and the side boost. Most
 * tests begin with scenetest's Drive, move time with "wait" commands and feed touch, axis and
 * frame input through Run. Some tests place the car or an AI car (AICar) directly, and others set
 * CarControl counters, to reach a case without driving to it. Checks go to CarControl fields,
 * soundControl.m_soundControl's sources and the text Run returns.
 */
using UnityEngine;
using Xunit;

public class run : scenetest
{
	[Fact]
	public void choosing_a_car_starts_a_run()
	{
		CarControl car = Drive();
		loadobj l = commands.main;
		Assert.Equal(Vector3.zero, car.transform.position);
		Assert.True(car.GetComponent<BoxCollider>().enabled);
		// Only the chosen car stays active; the car at index 1 is switched off.
		Assert.False(l.cars[1].gameObject.activeSelf);
		Assert.True(informationsave.MyinformationSave.isGameStart);
		Assert.NotNull(GameObject.Find("AI1"));
		Assert.True(l._maincamera.GetComponent<Camera>().enabled);
		Assert.Contains("== play", commands.Screen());
	}

	[Fact]
	public void driving_boosts_slows_steers_and_shows_the_hud()
	{
		CarControl car = Drive();
		// A held touch boosts the car to maxSpeedscale with the N2O effect and boost sound;
		// letting go drops it to minSpeedScale and the idle sound.
		Run("touch Stationary", "wait 3");
		Assert.True(car.transform.position.z > 30);
		Assert.Equal(car.maxSpeedscale, car.currentspeedscale, 2);
		Assert.True(car._effect_n2o.activeSelf);
		Assert.True(soundControl.m_soundControl.carSpeedUp.isPlaying);
		Assert.False(soundControl.m_soundControl.carWait.isPlaying);
		Run("touch none", "wait 5");
		Assert.Equal(car.minSpeedScale, car.currentspeedscale, 2);
		Assert.False(car._effect_n2o.activeSelf);
		Assert.True(soundControl.m_soundControl.carWait.isPlaying);
		string screen = Run("axis Horizontal 1", "wait 2");
		// A full right input for two seconds has to end exactly at x 9.5, the right edge of the
		// road.
		Assert.Equal(9.5f, car.transform.position.x);
		Assert.Contains("speed: " + car.UI_speed.ToString("f0") + "km/h", screen);
		Assert.Contains("masteroil: " + (car.masteroilvalueFORUI * 100).ToString("f0") + "%", screen);
		Assert.Contains("life: 1\n", screen);
		Assert.Contains("time: 0'0'", screen);
	}

	[Fact]
	public void fuel_drains_the_master_tank_first_and_faster_at_the_edges()
	{
		CarControl car = Drive();
		Run("wait 1");
		float before = car.masteroilvalueFORUI;
		Run("wait 1");
		float centre = before - car.masteroilvalueFORUI;
		// At the road centre the master tank loses about 0.007 a second.
		Assert.Equal(0.007f, centre, 3);
		Run("frame 0.01", "wait 1");
		before = car.masteroilvalueFORUI;
		// The drain over a second must match at frames of 0.01 and 0.02, so fuel use depends on
		// time, not on the number of frames.
		Run("wait 1", "frame 0.02");
		Assert.Equal(centre, before - car.masteroilvalueFORUI, 3);
		Run("axis Horizontal 1", "wait 1");
		before = car.masteroilvalueFORUI;
		Run("wait 1");
		// At the edge of the road the drain is three times the centre's.
		Assert.Equal(3 * centre, before - car.masteroilvalueFORUI, 3);
		car.masteroilvalueFORUI = 0;
		Run("wait 1");
		Assert.Equal(0, car.masteroilvalueFORUI);
		// With the master tank at 0, the master stays at 0 and the auxiliary tank is drained
		// instead.
		Assert.True(car.auxiliaryoilvalueFORUI < 0.4f);
	}

	[Fact]
	public void speed_steps_come_every_30_seconds_at_most_eight_times()
	{
		CarControl car = Drive();
		string screen = Run("wait 31.1");
		// After 31.1 seconds the step count is 2 and minSpeedScale has risen by one step of 0.065.
		Assert.Equal(2, car._speedup_times);
		Assert.Equal(0.52f + 0.065f, car.minSpeedScale, 3);
		Assert.True(soundControl.m_soundControl.systemSpeedUp.isPlaying);
		Assert.Contains("tip: SPEED UP!", screen);
		car._shijian = 1000;
		Run("wait 1");
		Assert.Equal(9, car._speedup_times);
		// Setting _shijian to 1000 passes many 30-second marks, but only eight steps apply: 1.32 +
		// 8 × 0.065 = 1.84, with the count ending at 9.
		Assert.Equal(1.32f + 8 * 0.065f, car.maxSpeedscale, 3);
	}

	[Fact]
	public void the_time_rolls_over_to_minutes_at_60_seconds()
	{
		CarControl car = Drive();
		Run("wait 1");
		car.gametime = 59.5f;
		// 59.5 + 1 = 60.5 seconds shows as 1 minute and 0.5 seconds.
		Assert.Contains("time: 0'1'0.5", Run("wait 1"));
	}

	[Fact]
	public void the_left_side_scores_and_near_misses_count_once_a_car()
	{
		CarControl car = Drive();
		string screen = Run("wait 1", "axis Horizontal -1", "wait 0.5", "axis Horizontal 0", "wait 2");
		Assert.True(car.runscore > 150);
		Assert.Contains("bonus: +", screen);
		Run("axis Horizontal 1", "wait 1.5", "axis Horizontal 0");
		float score = car.runscore;
		// After steering right, the score must stop rising and no bonus is shown.
		Assert.DoesNotContain("bonus:", Run("wait 1"));
		Assert.Equal(score, car.runscore);

		float z = car.transform.position.z;
		producedAICar.getInstance().destroyAll();
		float near = car._dangerousCargold + 1;
		// An AI car 2.5 to the left counts as a near miss; one 4 to the left does not, and each
		// car counts at most once.
		AICar("near", new Vector3(car.transform.position.x - 2.5f, 0, z + 20));
		screen = Run("wait 1.5");
		Assert.Equal(near, car._dangerousCargold);
		Assert.Contains("tip: Near miss!", screen);
		producedAICar.getInstance().destroyAll();
		AICar("far", new Vector3(car.transform.position.x - 4, 0, car.transform.position.z + 20));
		Run("wait 1.5");
		Assert.Equal(near, car._dangerousCargold);
	}

	[Fact]
	public void oil_refills_one_box_and_a_life_adds_one_up_to_five()
	{
		CarControl car = Drive();
		Run("wait 1.5");
		GameObject oil = GameObject.Find("oil");
		car.transform.position = new Vector3(2.5f, 0, 26);
		car.masteroilvalueFORUI = 0.5f;
		Run("wait 0.3");
		Assert.True(oil == null);
		// The oil pickup adds 0.1 (0.5 to 0.6) and is destroyed after being taken.
		Assert.Equal(0.6f, car.masteroilvalueFORUI, 2);
		Assert.True(soundControl.m_soundControl.getOil.isPlaying);
		car.transform.position = new Vector3(-7.5f, 0, 56);
		Run("wait 0.3");
		Assert.Equal(2, car.Mylife);
		car.Mylife = 5;
		car.transform.position = new Vector3(-7.5f, 0, 156);
		Run("wait 0.3");
		// A life pickup at 5 lives leaves the count at 5, the cap.
		Assert.Equal(5, car.Mylife);
	}

	[Fact]
	public void a_crash_costs_a_life_flips_the_car_and_blinks_it_for_5_seconds()
	{
		CarControl car = Drive(traffic: true);
		producedAICar.getInstance().destroyAll();
		producedAICar.getInstance().aheadDistance = 1000;
		car.Mylife = 3;
		Run("axis Horizontal 1", "wait 1.5");
		Vector3 at = car.transform.position;
		AICar("crash", at + new Vector3(0, 0, 15));
		Run("wait 0.5");
		Assert.Equal(2, car.Mylife);
		Assert.True(soundControl.m_soundControl.carHurt.isPlaying);
		Run("wait 0.5");
		Assert.NotEqual(Vector3.zero, car._Carbody.localEulerAngles);
		Run("wait 1");
		// After the crash the car has moved more than 25 ahead and more than 2 to the left of
		// where it was hit.
		Assert.True(car.transform.position.z > at.z + 25);
		Assert.True(car.transform.position.x < at.x - 2);
		AICar("blinking", car.transform.position + new Vector3(0, 0, 5));
		Run("wait 0.5");
		// A car hit within the five blinking seconds costs no life; one hit after them costs a
		// life.
		Assert.Equal(2, car.Mylife);
		Run("wait 4.5");
		AICar("after", car.transform.position + new Vector3(0, 0, 15));
		Run("wait 1");
		Assert.Equal(1, car.Mylife);
		// The last life lost while blinking: the next run crashes again.
		car.Mylife = 0;
		Run("wait 2", "PLayUIToOverUI", "GameOverToMain", "SelctCarToPlay", "wait 2");
		AICar("next run", car.transform.position + new Vector3(0, 0, 15));
		Run("wait 1");
		Assert.Equal(0, car.Mylife);
	}

	[Fact]
	public void trigger_areas_spawn_traffic_clear_of_the_player()
	{
		CarControl car = Drive();
		GameObject area = GameObject.Find("leftArea");
		car.transform.position = new Vector3(-2.5f, 0, 15);
		Run("wait 2");
		GameObject left = GameObject.Find("AI3");
		Assert.Equal(-7.5f, left.transform.position.x);
		Assert.True(area == null);
		car.transform.position = new Vector3(-7.5f, 0, 115);
		Run("wait 1");
		Assert.Equal(-2.5f, GameObject.Find("AI4").transform.position.x);
		car.transform.position = new Vector3(0, 0, 165);
		Run("wait 1");
		Assert.True(GameObject.Find("AI5").transform.position.x > 0);
		Assert.True(left == null);
	}

	[Fact]
	public void police_come_in_pairs_at_1800_then_every_500()
	{
		CarControl car = Drive();
		Run("wait 2");
		for (int n = 1; n <= 3; n++)
		{
			// For n = 1, 2 and 3 the car is placed at 1790, 2290 and 2790; each place must give a
			// pair at the same z and no pair with the next number yet.
			car.transform.position = new Vector3(0, 0, 1290 + 500 * n);
			Run("wait 1");
			GameObject a = GameObject.Find("police" + n + "_0"), b = GameObject.Find("police" + n + "_1");
			Assert.Equal(a.transform.position.z, b.transform.position.z);
			Assert.Null(GameObject.Find("police" + (n + 1) + "_0"));
		}
	}

	[Fact]
	public void a_car_alongside_starts_the_side_boost_until_reset()
	{
		CarControl car = Drive();
		Run("wait 1");
		AICar("side", car.transform.position + new Vector3(2, 0, 0));
		// RayAccEvent is called directly with an AI car 2 to the right, so the side boost is
		// tested without waiting for a step.
		car.RayAccEvent();
		Assert.True(car.isTAI);
		Assert.True(car._effect_n2o.activeSelf);
		car.AcrossACCReset();
		Assert.False(car.isTAI);
		Assert.False(car._effect_n2o.activeSelf);
	}
}
