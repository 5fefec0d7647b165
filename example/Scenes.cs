/*
 * Creates the objects of the menu scene (1) and the game scene (2) when a load raises sceneLoaded,
 * and wires the scripts' public fields to each other. Both scenes share the GUI and the shop. The
 * game scene adds the player, input, level state, weapons and gate. Open queues a load and steps
 * twice, so the new objects exist and have run Awake, Start and one Update before the caller reads
 * them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the menu scene (1) and the game scene (2) hold, created as the engine would load them, with the
/// scripts' public fields wired as the scenes wire them. The art is left out: sprites are blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One price per gun; Game also derives one weapon object per entry from this list (Gun1 to
	/// Gun4).
	/// </summary>
	public static readonly int[] gunPrices = { 0, 500, 1200, 2500 };

	/// <summary>
	/// The new GameObject already carries its RectTransform, and T is added after it; a null parent
	/// leaves the object at the root.
	/// </summary>
	public static T New<T>(string name, Transform parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Setting transform.parent through the setter also adds the object to the parent's children,
	/// so Tree and Find see it.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null) => new GameObject(name) { transform = { parent = parent } };

	/// <summary>Creates the scene that was loaded; hand it to SceneManager.sceneLoaded.</summary>
	public static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		// Any other build index, such as 0, creates nothing.
		if (scene.buildIndex == 1) Menu();
		if (scene.buildIndex == 2) Game();
	}

	/// <summary>Loads a scene and steps two frames: the load, then Awake, Start and a first Update.</summary>
	public static void Open(int buildIndex)
	{
		// LoadScene only queues the load. The first step destroys the old objects and raises
		// sceneLoaded at its end. The second step wakes the new objects, then runs their Start and
		// Update.
		SceneManager.LoadScene(buildIndex);
		Engine.Step(0.02f);
		Engine.Step(0.02f);
	}

	public static void Menu()
	{
		Gui();
		Shop();
		// ScrollSnap's Awake puts the static cellIndex back to 0 in each new menu.
		New<ScrollSnap>("GunCarousel");
	}

	public static void Game()
	{
		Gui();
		Shop();
		var player = New<FPSPlayer>("Player");
		player.tag = "Player";
		player.gameObject.AddComponent<BoxCollider>();
		New<ControlManager>("Controls").inputInstance = player.gameObject.AddComponent<InputControl>();
		var level = New<LevelManager>("LevelManager");
		// The level completes only when no count is above 0, so the third count needs one
		// decrease: MileStoneAcheived(0, 0, -1, 0) gives {0, 0, 0, 0}.
		level.mileStones = new[] { 0, 0, 1, 0 };
		// Flashlight and Grenade take indices 0 and 1 as in WEAPONS, and the guns follow at 2 to
		// 5, one per price.
		var weapons = new[] { "Flashlight", "Grenade" }.Concat(gunPrices.Select((price, i) => "Gun" + (i + 1)));
		level.playerWeapons = weapons.Select(n => Obj(n, player.transform)).ToArray();
		// Weapons stay hidden until EnableWeapon turns them on. The array must be set here because
		// LevelManager's Awake sizes the ammo arrays from its length in the next step.
		foreach (var weapon in level.playerWeapons) weapon.SetActive(false);
		var gate = New<GotoObject>("Gate");
		gate.myType = GotoObject.myState.GATE;
		gate.gameObject.AddComponent<MeshRenderer>();
	}

	static void Shop()
	{
		var shop = New<WeaponManager>("WeaponManager");
		// Each shop gets its own copy, so a change made in one scene doesn't carry into the shared
		// list.
		shop.gunPrices = (int[])gunPrices.Clone();
		shop.gernadePrice = 200;
	}

	static void Gui()
	{
		var camera = New<Camera>("Main Camera");
		camera.tag = "MainCamera";
		var canvas = Obj("Canvas").transform;
		var gui = New<GuiManager>("GuiManager");
		gui.audioLis = camera.gameObject.AddComponent<AudioListener>();
		gui.RocketExplosionSound = camera.gameObject.AddComponent<AudioSource>();
		// Ten panels; the run's Panel() reports which one is active.
		gui.uiPanels = Enumerable.Range(0, 10).Select(i => Obj("Panel" + i, canvas)).ToArray();
		gui.subGamePanel = new[] { Obj("Controls", canvas), Obj("Map", canvas) };
		gui.fadeInOutPanel = Obj("FadeInOut", canvas);
		gui.PopUpWindow = Obj("PopUp", canvas);
		gui.RadarAlert = Obj("RadarAlert", canvas);
		// Twenty levels; the texts for level n are at index n - 1.
		var levels = Enumerable.Range(1, 20).ToArray();
		gui.decriptionTextStrings = levels.Select(n => "Level " + n + ": reach the gate").ToArray();
		gui.levelCompleteTextStrings = levels.Select(n => "Level " + n + " cleared").ToArray();
		gui.PopUpTextString = levels.Select(n => "Level " + n + ": enemies ahead").ToArray();
		gui.levelBtns = levels.Select(n => New<Button>("Level" + n, canvas)).ToArray();
		// Each public Text or Button field gets its own object named after the field, so none is
		// left null. Button[] fields such as levelBtns don't match and keep their values.
		foreach (var field in typeof(GuiManager).GetFields().Where(f => f.FieldType == typeof(Text) || f.FieldType == typeof(Button)))
			field.SetValue(gui, field.FieldType == typeof(Text) ? New<Text>(field.Name, canvas) : New<Button>(field.Name, canvas));
		// The button's image is the Image on its own object, so one is added here.
		gui.autoShootButton.gameObject.AddComponent<Image>();
		gui.switchSpriteAutoShoot = new[] { new Sprite { name = "Off" }, new Sprite { name = "On" } };
		gui.touchSenstivity = New<Scrollbar>("Sensitivity", canvas);
		gui.playerHealthIndicator = New<Image>("Health", canvas);
		gui.levelTimeIndicator = New<Image>("LevelTime", canvas);
		var bombPanel = Obj("BombPanel", canvas).transform;
		gui.bombDiffuseIndicator = New<Image>("Fill", bombPanel);
		New<Text>("Text", bombPanel);
	}
}
