/*
 * Builds the whole game scene in code and returns its loadobj component. The scene holds an
 * informationsave object and a UI root with six panels, and the panels' labels are wired into
 * UImanger, UISelectCar and gameOverData. It also makes five player cars and a loadobj object that
 * takes the panels, cars and prefab list. Camera, sound, road, traffic, light, background and the
 * tips are made inside Host.Prefab, so they stay out of the scene until something copies them.
 * Label names double as the button names the command loop matches.
 */
using UnityEngine;

/// <summary>
/// The scene as the editor would have set it, made in code (no .unity file is written), with blank
/// placeholder art. Tests build the same scene.
/// </summary>
public static class scene
{
	// Each car's stats as loadobj.resetCarpos gives them: master and auxiliary oil boxes, max and min speed scale.
	static readonly float[,] stats = { { 2, 4, 1.32f, 0.52f }, { 3, 5, 1.385f, 0.585f }, { 5, 6, 1.4f, 0.72f }, { 7, 7, 1.53f, 0.785f }, { 9, 9, 1.58f, 0.83f } };

	public static loadobj Build()
	{
		// Clear empties the objects, pending invokes, coroutines, destroys, input and physics
		// state, and reloads PlayerPrefs, so a second Build starts afresh. The two static flags
		// below survive Clear, so they are reset here by hand.
		Host.Clear();
		loadobj.IsresetSuccess = false;
		UImanger._isDisplayInterstitial = false;
		// Other scripts reach this save state through the static MyinformationSave.
		Make("informationsave").AddComponent<informationsave>();

		GameObject root = Make("UI Root");
		// Only loading starts active. Loading and mainmenu are the two panels given a fade tween.
		UIPanel play = Panel(root, "play", false), loading = Panel(root, "loading", true, true), menu = Panel(root, "mainmenu", false, true),
			select = Panel(root, "selectcar", false), over = Panel(root, "gameover", false), quit = Panel(root, "quitcountdown", false);

		UImanger ui = root.AddComponent<UImanger>();
		ui.speed = Label(play, "speed");
		ui.masteroil = Label(play, "masteroil");
		ui.auxiliaryoil = Label(play, "auxiliaryoil");
		ui.score = Label(play, "score");
		ui.bonus = Label(play, "bonus");
		ui.life = Label(play, "life");
		ui.time = Label(play, "time");
		Label(play, "GamePause", "Pause");
		Label(play, "SwitchCamera", "Camera");
		// The revive / give-up box stays hidden until UImanger.OverTipsUIShow turns it on, and
		// UImanger.Update hides it again while the selected car is not dead.
		ui.overTip = Make("overTip", play.transform);
		Label(ui.overTip, "tip", "Revive for 5000 coins?");
		Label(ui.overTip, "buyrevive", "Revive");
		Label(ui.overTip, "PLayUIToOverUI", "Give up");
		ui.overTip.SetActive(false);
		// Tips are prefabs. UImanger.showTip copies one under the play panel and calls
		// destroygameobj on the copy's Destroytihs, whose time here is 1.5.
		ui.speedupTip = Tip("SPEED UP!");
		ui.dangerousTip = Tip("Near miss!");
		ui.nomoneyTip = Tip("Not enough coins");

		Label(loading, "loading", "Loading...");
		UISlider pp = Make("progress", loading.transform).AddComponent<UISlider>();

		Label(menu, "Button_Main_Gamestart", "Start");
		Label(menu, "RateEvent", "Rate");
		Label(menu, "Share", "Share");
		Label(menu, "AdmobScreen", "More games");

		// UISelectCar swaps the owned and locked views through unlockCar and lockCar.
		UISelectCar sc = select.gameObject.AddComponent<UISelectCar>();
		sc.heart = Label(select, "hearts");
		sc.gold = Label(select, "coins");
		sc.oil = Label(select, "oil");
		sc.speed = Label(select, "speed");
		sc.unlockedView = Make("owned", select.transform);
		Label(sc.unlockedView, "SelctCarToPlay", "Play");
		Label(sc.unlockedView, "buyLife", "Buy a life (1000)");
		sc.lockedView = Make("locked", select.transform);
		sc.price = Label(sc.lockedView, "price");
		Label(sc.lockedView, "Button_UnlockCar", "Unlock");
		Label(select, "PreviouCar", "<");
		Label(select, "NextCar", ">");
		Label(select, "Button_SelectCar_Gold", "+100000 coins");
		Label(select, "Button_SelectCar_Back", "Back");
		Label(select, "Button_SelectCar_Share", "Share");

		gameOverData god = root.AddComponent<gameOverData>();
		god.distance = Label(over, "distance");
		god.score = Label(over, "score");
		god.avoidtime = Label(over, "cars passed close");
		Label(over, "GameOverToMain", "Menu");

		ui._num = Label(quit, "countdown");
		// The command loop refuses a label whose parent has a disabled BoxCollider, so the "quit"
		// label under this object is clickable only while this collider is enabled. Labels under
		// panels or views have no such collider and are always clickable when shown.
		ui.quitButton = Make("quitButton", quit.transform);
		ui.quitButton.AddComponent<BoxCollider>();
		Make("sprite", ui.quitButton.transform).AddComponent<UISprite>();
		Label(ui.quitButton, "quit", "Quit");
		Label(quit, "canclequit", "Cancel");
		// TextureADEvent.InsidePushOpen turns this picture on.
		GameObject ad = Make("adPicture", quit.transform);
		Label(ad, "ad", "(the game's own ad picture)");
		ad.SetActive(false);
		Make("TextureADEvent").AddComponent<TextureADEvent>().adPicture = ad;

		// Car i takes row i of stats.
		var cars = new Transform[5];
		for (int i = 0; i < 5; i++)
			cars[i] = Car(i);

		GameObject lo = Make("loadobj");
		lo.transform.position = new Vector3(0, 50, 0);
		lo.AddComponent<SpinWithMouse>();
		loadobj l = lo.AddComponent<loadobj>();
		l.pp = pp;
		// The order matters: UImanger.showTip takes PanelArr[0] as the play panel, and the screen
		// text lists panels in this order.
		l.PanelArr = new[] { play, loading, menu, select, over, quit };
		l.cars = cars;
		l.UItex = new Material();
		// Every entry is a prefab, so none of them updates or is found until it is copied.
		l.objs = new[] { CameraPrefab(), SoundPrefab(), RoadPrefab(), TrafficPrefab(), Host.Prefab(() => Make("Directional Light")).transform, Host.Prefab(() => Make("background")).transform };
		return l;
	}

	static GameObject Make(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// The fade tween goes from its default 1 to 0 over 0.5 s and is left disabled until played.
	/// SetActive comes after the components are added.
	/// </summary>
	static UIPanel Panel(GameObject root, string name, bool active, bool fade = false)
	{
		GameObject g = Make(name, root.transform);
		UIPanel p = g.AddComponent<UIPanel>();
		if (fade)
		{
			TweenAlpha t = g.AddComponent<TweenAlpha>();
			t.to = 0;
			t.duration = 0.5f;
			t.enabled = false;
		}
		g.SetActive(active);
		return p;
	}

	/// <summary>
	/// This overload lets a panel or other component serve as the parent.
	/// </summary>
	static UILabel Label(Component parent, string name, string text = "") => Label(parent.gameObject, name, text);
	static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel l = Make(name, parent.transform).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static GameObject Tip(string text) => Host.Prefab(() =>
	{
		GameObject g = Make("tip");
		g.AddComponent<Destroytihs>().time = 1.5f;
		Label(g, "tip", text);
		return g;
	});

	/// <summary>
	/// Each car is on layer 8 with a disabled trigger box, and its body is tagged Carbody. For
	/// example, car 2 gets 5 master and 6 auxiliary oil boxes, speed scales 1.4 and 0.72, and x =
	/// 12.
	/// </summary>
	static Transform Car(int i)
	{
		GameObject car = Make("car" + i);
		car.layer = 8;
		BoxCollider box = car.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(2, 2, 4);
		box.enabled = false;
		GameObject body = Make("body", car.transform);
		body.tag = "Carbody";
		GameObject people = Make("people", body.transform);
		TweenRotation turn = people.AddComponent<TweenRotation>();
		turn.to = new Vector3(0, 0, -20);
		turn.duration = 0.3f;
		turn.enabled = false;
		CarControl cc = car.AddComponent<CarControl>();
		cc._Carbody = body.transform;
		cc.peoplebody = people.transform;
		cc.nearwheel = Make("wheel", body.transform).transform;
		cc.Playerbody = Make("driver", body.transform);
		cc.Playerbody.SetActive(false);
		cc._effect_n2o = Make("n2o", car.transform);
		cc._effect_n2o.SetActive(false);
		cc._effect_speedline = Make("speedline", car.transform);
		cc._effect_speedline.SetActive(false);
		// ac rises from 0 at time 0 to 1 at 0.4 and holds 1 after that. With the linear
		// AnimationCurve used here, Evaluate(0.2) gives 0.5.
		cc.ac = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.4f, 1));
		cc.master_oilboxnum = stats[i, 0];
		cc.auxiliary_oilboxnum = stats[i, 1];
		cc.maxSpeedscale = stats[i, 2];
		cc.minSpeedScale = stats[i, 3];
		cc.currentspeedscale = 0;
		car.AddComponent<objaphlachange>().obj = body;
		// Cars stand 6 apart on x, from 0 for car0 to 24 for car4.
		car.transform.position = new Vector3(6 * i, 49.58f, 8);
		car.transform.localEulerAngles = new Vector3(0, -90, 10);
		car.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		return car.transform;
	}

	static Transform CameraPrefab() => Host.Prefab(() =>
	{
		GameObject g = Make("Main Camera");
		g.AddComponent<Camera>().enabled = false;
		g.AddComponent<cameraFollow>();
		return g;
	}).transform;

	static Transform SoundPrefab() => Host.Prefab(() =>
	{
		GameObject g = Make("soundControl");
		soundControl s = g.AddComponent<soundControl>();
		// The menu music and both engine sounds loop, while the one-shot effects don't.
		// soundControl swaps the two engine loops.
		s.menuBackground = Source(g, "menu music", true);
		s.systemSpeedUp = Source(g, "speed up", false);
		s.getOil = Source(g, "get oil", false);
		s.carHurt = Source(g, "car hurt", false);
		s.carWait = Source(g, "car wait", true);
		s.carSpeedUp = Source(g, "car speed up", true);
		return g;
	}).transform;

	static AudioSource Source(GameObject parent, string name, bool loop)
	{
		AudioSource a = Make(name, parent.transform).AddComponent<AudioSource>();
		a.clip = new AudioClip { name = name };
		a.loop = loop;
		return a;
	}

	// A road piece 100 long carrying the triggers the car reacts to.
	static Transform RoadPrefab() => Host.Prefab(() =>
	{
		// The triggers sit at z 20, 30, 60 and 70 within the 100-long piece. The oil and life x
		// values, 2.5 and -7.5, are among the x positions producedAICar places cars at.
		GameObject road = Make("road");
		Trigger(road, "leftArea", new Vector3(0, 1, 20), new Vector3(20, 4, 1));
		Trigger(road, "oil", new Vector3(2.5f, 1, 30), new Vector3(2, 2, 2));
		Trigger(road, "life", new Vector3(-7.5f, 1, 60), new Vector3(2, 2, 2));
		Trigger(road, "rightArea", new Vector3(0, 1, 70), new Vector3(20, 4, 1));
		// The returned prefab is the roadcreate object, which holds the road piece in its road
		// field for roadcreate to copy.
		GameObject g = Make("roadcreate");
		g.AddComponent<roadcreate>().road = road;
		return g;
	}).transform;

	static void Trigger(GameObject road, string tag, Vector3 at, Vector3 size)
	{
		// The object's name and its tag are the same string.
		GameObject g = Make(tag, road.transform);
		g.tag = tag;
		g.transform.localPosition = at;
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.isTrigger = true;
		b.size = size;
	}

	static Transform TrafficPrefab() => Host.Prefab(() =>
	{
		GameObject g = Make("producedAICar");
		producedAICar p = g.AddComponent<producedAICar>();
		p.aiCar = AICar("aicar");
		p.policeCar = AICar("police");
		return g;
	}).transform;

	/// <summary>
	/// producedAICar.spawn sets the tag and layer again on each copy it makes. This box is not a
	/// trigger, unlike the player's.
	/// </summary>
	static GameObject AICar(string name)
	{
		GameObject g = Make(name);
		g.tag = "AI";
		g.layer = 9;
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.center = new Vector3(0, 1, 0);
		b.size = new Vector3(2, 2, 4);
		return g;
	}
}
