using System.IO;
using UnityEngine;
using Xunit;

// The scene is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's host on typed lines, over a new save.</summary>
public abstract class scenetest
{
	protected static string Run(params string[] lines)
	{
		string screen = "";
		foreach (string line in lines)
			screen = commands.Run(line);
		return screen;
	}

	protected static loadobj Start(params string[] lines)
	{
		PlayerPrefs.DeleteAll();
		commands.Start();
		Run(lines);
		return commands.main;
	}

	protected static CarControl Car => commands.main.selectCar.GetComponent<CarControl>();

	// A run in car 0, bought with the free coins; unless a test crashes on purpose, the car leaves
	// layer 8 for a layer that traffic passes through.
	protected static CarControl Drive(bool traffic = false)
	{
		Start("wait 1", "Button_Main_Gamestart", "Button_SelectCar_Gold", "Button_UnlockCar", "SelctCarToPlay");
		if (!traffic)
		{
			Car.gameObject.layer = 10;
			Physics.IgnoreLayerCollision(9, 10);
		}
		return Car;
	}

	protected static GameObject AICar(string name, Vector3 at)
	{
		var car = new GameObject(name) { tag = "AI", layer = 9 };
		BoxCollider box = car.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(2, 2, 4);
		car.transform.position = at;
		return car;
	}

	// What the game logs while lines run.
	protected static string Log(params string[] lines)
	{
		TextWriter was = System.Console.Out;
		var log = new StringWriter();
		System.Console.SetOut(log);
		try { Run(lines); } finally { System.Console.SetOut(was); }
		return log.ToString();
	}
}
