// The scene files' part: builds each of the game's five scenes with the objects and wiring that
// its scripts use, as the Unity editor would have saved them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Ask refuses any scene name not registered here, so LoadLevel calls must use these exact
	/// names.
	/// </summary>
	public static void Register()
	{
		EngineHost.AddScene("Splash", Splash);
		EngineHost.AddScene("Choose Car", ChooseCar);
		EngineHost.AddScene("Choose Level", ChooseLevel);
		EngineHost.AddScene("Loading", Loading);
		EngineHost.AddScene("Play Area", PlayArea);
	}

	/// <summary>
	/// The components are made with the object; with no parent the object sits at the root.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", params Type[] components)
	{
		var made = new GameObject(name, components) { tag = tag };
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// A new child named name, holding one T, which is returned.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>Gives each public field of type T on the script a child object of the field's name holding a T.</summary>
	static void Wire<T>(Component script, Transform parent) where T : Component, new()
	{
		// Only fields typed exactly T are filled; each gets a new child named after the field.
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(T)))
			field.SetValue(script, Add<T>(field.Name, parent));
	}

	static void Splash()
	{
		// SoundManager's AudioSource fields become children of SOUND.
		GameObject sound = Make("SOUND");
		var manager = sound.AddComponent<SoundManager>();
		sound.AddComponent<AudioListener>();
		Wire<AudioSource>(manager, sound.transform);
		Make("ADs").AddComponent<GoogleMobileAdsDemoScript>();
		// The canvas is sized to the stub screen, 1920 by 1080, and BGScale and BTScale scale
		// against it.
		var screen = (RectTransform)Make("Canvas", null, "Untagged", typeof(RectTransform), typeof(Canvas)).transform;
		screen.sizeDelta = new Vector2(Screen.width, Screen.height);
		Wire<RawImage>(Make("Splash").AddComponent<Splash>(), screen);
		Make("Background", screen, "Untagged", typeof(RectTransform)).AddComponent<BGScale>().parentsize = screen;
		var button = Make("Play Button", screen, "Untagged", typeof(RectTransform)).AddComponent<BTScale>();
		button.parentsize = screen;
		button.realwidth = 200;
		button.realheight = 100;
	}

	static void ChooseCar()
	{
		var chooser = Make("ChooseCar").AddComponent<ChooseCar>();
		// Tagged MainCamera so Camera.main finds it, which Drag needs to place the mouse.
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);
		// Five cars, "Car 1" to "Car 5", each rotating and draggable.
		chooser.changeCar = Enumerable.Range(1, 5).Select(n => Make("Car " + n)).ToArray();
		foreach (GameObject car in chooser.changeCar)
		{
			car.AddComponent<Rotation>();
			car.AddComponent<DragTransform>();
		}
		Transform ui = Make("Canvas").transform;
		Wire<Text>(chooser, ui);
		Wire<RawImage>(chooser, ui);
		Wire<Button>(chooser, ui);
		// Must follow the Button wiring above, which makes the Next field; before it, Next would
		// still be unset.
		chooser.Next.onClick.AddListener(chooser.NEXT);
	}

	/// <summary>Level 1's button is always open; LevelBT and LevelLockImg hold levels 2 to 50.</summary>
	static void ChooseLevel()
	{
		var chooser = Make("ChooseLevel").AddComponent<ChooseLevel>();
		Transform ui = Make("Canvas").transform;
		// Fifty buttons, "Level_1" to "Level_50".
		Button[] buttons = Enumerable.Range(1, 50).Select(n => Add<Button>("Level_" + n, ui)).ToArray();
		foreach (Button button in buttons)
			button.onClick.AddListener((Action)Delegate.CreateDelegate(typeof(Action), chooser, button.name));
		// Skips Level_1, so LevelBT[0] is level 2 and LevelBT[48] is level 50.
		chooser.LevelBT = buttons.Skip(1).ToArray();
		// Each lock image is a child of its own level button.
		chooser.LevelLockImg = chooser.LevelBT.Select(b => Add<RawImage>("Lock", b.transform)).ToArray();
		chooser.StarImg = Enumerable.Range(1, 50).Select(n => Add<RawImage>("Stars " + n, ui)).ToArray();
		// Four textures, "0 stars" to "3 stars", so index n holds n stars.
		chooser.StarSetTexture = Enumerable.Range(0, 4).Select(n => new Texture(n + " stars")).ToArray();
		chooser.panel1 = Add<Animation>("panel1", ui).gameObject;
	}

	static void Loading()
	{
		var loading = Make("LoadingCanvas1").AddComponent<LoadingCanvas1>();
		// These children sit under the LoadingCanvas1 object itself rather than a separate canvas.
		Wire<Image>(loading, loading.transform);
		Wire<Text>(loading, loading.transform);
	}

	/// <summary>
	/// GameHandle comes first, so the cars it turns off never start. The five player cars share
	/// one set of UI; each has its own body, bonnet camera and arrows.
	/// </summary>
	static void PlayArea()
	{
		var handle = Make("GameHandle").AddComponent<GameHandle>();
		// Tagged "Enemy Car"; positions below run from (-20, -6.5, 30) for the first to (20, -6.5,
		// -30) for the fifth.
		handle.TheftCar = Enumerable.Range(1, 5).Select(n => Make("Theft Car " + n, null, "Enemy Car")).ToArray();
		for (int i = 0; i < 5; i++)
			handle.TheftCar[i].transform.position = new Vector3(10 * i - 20, -6.5f, 30 - 15 * i);
		GameObject view = Make("Main Camera", null, "MainCamera");
		var chase = view.AddComponent<CamHandle>();
		chase.NormalCam = view.AddComponent<Camera>();
		// The blur starts off; the first car's MB field holds it.
		var blur = view.AddComponent<MotionBlur>();
		blur.enabled = false;
		chase.mymaterial = Enumerable.Range(1, 6).Select(n => new Material("Sky " + n)).ToArray();
		// One array serves both handle.CARS and chase.PlayerCar, so each car filled in below shows
		// in both.
		handle.CARS = chase.PlayerCar = new GameObject[5];
		chase.BonetCam = new Camera[5];
		chase.Arrow = new GameObject[5];
		chase.InCarArrow = new GameObject[5];
		Transform ui = Make("Canvas").transform;
		PoliceCar_2 first = null;
		for (int i = 0; i < 5; i++)
		{
			// The PoliceCar tag is what Program.Car looks for.
			GameObject car = chase.PlayerCar[i] = Make("Police Car " + (i + 1), null, "PoliceCar");
			car.AddComponent<RCC_CarControllerV3>();
			var police = car.AddComponent<PoliceCar_2>();
			// The first car builds the shared UI; each later car copies every public field from
			// the first. The per-car assignments below must come after this copy, or they would be
			// overwritten with the first car's objects.
			if (first == null)
				SharedUI(first = police, ui, blur);
			else
				foreach (var field in typeof(PoliceCar_2).GetFields())
					field.SetValue(police, field.GetValue(first));
			police.rb = car.AddComponent<Rigidbody>();
			police.carBlast = Make("Blast Point", car.transform);
			police.Touch_Collide = Make("Touch_Collide", car.transform);
			// The touch object starts inactive.
			police.Touch_Collide.SetActive(false);
			chase.BonetCam[i] = Add<Camera>("Bonnet Camera", car.transform);
			// Bonnet cameras start disabled.
			chase.BonetCam[i].enabled = false;
			chase.Arrow[i] = Add<Arrow>("Arrow", car.transform).gameObject;
			chase.InCarArrow[i] = Add<Arrow>("In-Car Arrow", car.transform).gameObject;
			// Both arrows of every car share the one TheftCar array.
			chase.Arrow[i].GetComponent<Arrow>().AllLookCar = chase.InCarArrow[i].GetComponent<Arrow>().AllLookCar = handle.TheftCar;
		}
		var map = Make("Minimap Camera").AddComponent<MapHandle>();
		map.MapCam = map.gameObject.AddComponent<Camera>();
		map.XX = 0.73f;
		map.YY = 0.7f;
		map.MyWidth = 0.25f;
		Props();
	}

	static void SharedUI(PoliceCar_2 police, Transform ui, MotionBlur blur)
	{
		Wire<Canvas>(police, ui);
		Wire<Scrollbar>(police, ui);
		Wire<RawImage>(police, ui);
		Wire<Text>(police, ui);
		// Three star images, "Star 1" to "Star 3".
		police.Star = Enumerable.Range(1, 3).Select(n => Add<RawImage>("Star " + n, ui)).ToArray();
		police.white = new[] { Make("Siren Light 1", ui), Make("Siren Light 2", ui) };
		foreach (GameObject light in police.white)
			light.SetActive(false);
		police.MB = blur;
		// Prefab makes an object outside the scene that Resources.Load finds by this name; DD goes
		// on each effect.
		police.effect = EngineHost.Prefab("effect");
		police.effect.AddComponent<DD>();
		police.effect11 = EngineHost.Prefab("effect11");
		police.effect11.AddComponent<DD>();
	}

	static void Props()
	{
		Make("Building", null, "Building").transform.position = new Vector3(30, -6.5f, 10);
		Make("Barrier", null, "ENEMY").transform.position = new Vector3(-10, -6.5f, 40);
		Walker("Man", "Male");
		Walker("Woman", "Female");
		Make("Lamp", null, "Light");
		Make("Box", null, "Box");
		// Hydrant with FFF at (12, -6.9, 30).
		Make("Hydrant").AddComponent<FFF>().transform.position = new Vector3(12, -6.9f, 30);
		GameObject path = Make("Path");
		path.AddComponent<Resetpoints>();
		for (int n = 0; n < 4; n++)
			Make("Point " + (n + 1), path.transform).transform.position = new Vector3(44 - 15 * n, -6.5f, 54.65f - 10 * n);
		// Registered for Resources.Load with no components.
		EngineHost.Prefab("TirePop");
		EngineHost.Prefab("Fountain");
	}

	static void Walker(string name, string tag)
	{
		GameObject walker = Make(name, null, tag);
		// The walker starts on the "run" clip.
		walker.AddComponent<Animation>().Play("run");
		// CharAnimation's RB is the Rigidbody added on the same object.
		walker.AddComponent<CharAnimation>().RB = walker.AddComponent<Rigidbody>();
	}
}
