/*
 * Tests the loading bar, the main menu and car select: browsing, the gold button, unlocking cars
 * and buying lives. Each test starts a scene with scenetest's Start, presses buttons by name
 * through Run and checks the returned text, loadobj's fields and
 * informationsave.MyinformationSave. Prices per car index are 1000, 20000, 100000, 300000 and
 * 1000000, and the coin counts asserted are traced from them.
 */
using UnityEngine;
using Xunit;

public class menu : scenetest
{
	[Fact]
	public void loading_shows_the_main_menu_then_car_select()
	{
		loadobj l = Start("wait 0.02");
		// One 0.02 step moves the loading bar to 0.1; two more seconds bring it to 0.6, by which
		// point the main menu is shown.
		Assert.Equal(0.1f, l.pp.value, 3);
		string screen = Run("wait 2");
		Assert.Equal(0.6f, l.pp.value, 3);
		Assert.Contains("== mainmenu\n", screen);
		Assert.DoesNotContain("== loading", screen);
		Assert.True(soundControl.m_soundControl.menuBackground.isPlaying);
		screen = Run("Button_Main_Gamestart");
		Assert.Contains("== selectcar", screen);
		Assert.Contains("coins: 0", screen);
		Assert.Contains("price: 1000", screen);
		// The play button is hidden until the shown car is owned.
		Assert.DoesNotContain("SelctCarToPlay", screen);
	}

	[Fact]
	public void browsing_stops_at_both_ends_and_shows_each_car()
	{
		loadobj l = Start("wait 1", "Button_Main_Gamestart", "PreviouCar");
		Assert.Equal(0, l.carindex);
		string[] prices = { "1000", "20000", "100000", "300000", "1000000" };
		string[] oil = { "2 + 4", "3 + 5", "5 + 6", "7 + 7", "9 + 9" };
		for (int i = 1; i < 6; i++)
		{
			string screen = Run("NextCar");
			// Index 4 is the last car: the fifth NextCar press keeps it at 4, and the earlier
			// PreviouCar at index 0 kept it at 0.
			int shown = System.Math.Min(i, 4);
			Assert.Equal(shown, l.carindex);
			Assert.Contains("price: " + prices[shown] + "\n", screen);
			Assert.Contains("oil: " + oil[shown] + "\n", screen);
		}
		Run("wait 4");
		// After the wait, the car selector is checked at x 24 with the last car shown.
		Assert.Equal(24, l.transform.position.x, 0);
	}

	[Fact]
	public void gold_adds_100000_coins()
	{
		Start("wait 1", "Button_Main_Gamestart");
		Assert.Contains("coins: 100000\n", Run("Button_SelectCar_Gold"));
		Assert.Equal(100000, informationsave.MyinformationSave.LoadMoney());
	}

	[Fact]
	public void an_unlocked_car_stays_owned_after_a_restart()
	{
		Start("wait 1", "Button_Main_Gamestart", "Button_SelectCar_Gold");
		string screen = Run("Button_UnlockCar");
		// 100000 from gold minus the first car's price of 1000 leaves 99000.
		Assert.Contains("coins: 99000\n", screen);
		Assert.Contains("SelctCarToPlay: Play", screen);
		Assert.DoesNotContain("price:", screen);
		// A restart must still show 99000 coins and the first car as owned, so both values have to
		// come back from saved prefs.
		commands.Start();
		screen = Run("wait 1", "Button_Main_Gamestart");
		Assert.Contains("coins: 99000\n", screen);
		Assert.Contains("SelctCarToPlay: Play", screen);
	}

	[Fact]
	public void unlocking_with_too_few_coins_changes_nothing()
	{
		Start("wait 1", "Button_Main_Gamestart", "NextCar");
		string screen = Run("Button_UnlockCar");
		Assert.Contains("coins: 0\n", screen);
		Assert.Contains("price: 20000\n", screen);
		// Car_isbuyindex holds 0 for a car not owned.
		Assert.Equal(0, informationsave.MyinformationSave.Car_isbuyindex[1]);
	}

	[Fact]
	public void lives_bought_go_to_every_car_at_most_four_times()
	{
		loadobj l = Start("wait 1", "Button_Main_Gamestart", "Button_SelectCar_Gold", "Button_UnlockCar");
		string screen = Run("buyLife", "buyLife", "buyLife", "buyLife", "buyLife");
		Assert.Contains("hearts: 5\n", screen);
		// From 99000, four lives at 1000 each leave 95000; the fifth press is refused, so hearts
		// go from 1 to 5.
		Assert.Contains("coins: 95000\n", screen);
		foreach (Transform car in l.cars)
			Assert.Equal(5, car.GetComponent<CarControl>().Mylife);
	}

	[Fact]
	public void a_life_needs_an_owned_car_and_1000_coins()
	{
		loadobj l = Start("wait 1", "Button_Main_Gamestart", "Button_SelectCar_Gold", "NextCar");
		// At index 1 the car is not owned, so the life button is not shown; calling buyLife
		// directly must also change nothing.
		Assert.StartsWith("no such button", Run("buyLife"));
		l.buyLife();
		string screen = Run("wait 0.02");
		Assert.Contains("hearts: 1\n", screen);
		Assert.Contains("coins: 100000\n", screen);
		// Unlocking index 2 for 100000 leaves 0 coins, so the next life is refused for lack of
		// coins.
		Run("NextCar", "Button_UnlockCar");
		screen = Run("buyLife");
		Assert.Contains("hearts: 1\n", screen);
		Assert.Contains("coins: 0\n", screen);
	}

	[Fact]
	public void back_and_share_close_car_select_and_bring_the_menu_back()
	{
		foreach (string button in new[] { "Button_SelectCar_Back", "Button_SelectCar_Share" })
		{
			// Each button is tested from a fresh start so the first one's state does not leak into
			// the second.
			Start("wait 1", "Button_Main_Gamestart", "wait 1");
			string screen = Run(button, "wait 1");
			Assert.DoesNotContain("== selectcar", screen);
			Assert.Contains("== mainmenu\n", screen);
		}
	}
}
