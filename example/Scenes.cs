using System;
using System.Collections.Generic;
using System.Reflection;
using Invector;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of each scene, as the scene files would hold them. Every object is made
/// inactive, its fields are filled, and the scene's objects are activated together at the end, so
/// Awake and OnEnable see the inspector values and Start runs in the next frame.
/// </summary>
public static class Scenes {
	/// <summary>The root objects built so far (a destroyed one compares null).</summary>
	public static readonly List<GameObject> Roots = new List<GameObject>();
	static readonly List<GameObject> made = new List<GameObject>();

	public static void Build(string scene) {
		Roots.RemoveAll(r => r == null);
		made.Clear();
		if (scene == "Splash") Make<SplashScreenManager>("SplashScreenManager")._f_splashScreenDelay = 3;
		else if (scene == "MainMenu") Menu();
		else if (scene.StartsWith("level_")) Level(int.Parse(scene.Substring(6)));
		foreach (GameObject go in made) go.SetActive(true);
	}

	static void Menu() {
		Sound();
		Make<exit>("exit");
		MainMenuRobot m = Make<MainMenuRobot>("MainMenu Canvas", false);
		m._go_panel_levelScreen = Child("_go_panel_levelScreen", m.transform);
		m._go_levelsButton = Many(m._go_panel_levelScreen.transform, "level button", 10, typeof(Button), typeof(Image));
		Loading(m.transform, out m._imgBG, out m.AsyncProgress, out m.AsyncImage);
		m._f_LoadingTime = 3;
		Fill(m);
	}

	static void Level(int n) {
		Sound();
		UIController ui = Make<UIController>("Canvas", false);
		ui._panel_Objective = Child("_panel_Objective", ui.transform);
		ui._T_ObjectiveText = Child("_T_ObjectiveText", ui._panel_Objective.transform, typeof(Text)).GetComponent<Text>();
		ui._panel_LevelScreen = Child("_panel_LevelScreen", ui.transform);
		ui._go_levelsButton = Many(ui._panel_LevelScreen.transform, "level button", 10, typeof(Button), typeof(Image));
		Loading(ui.transform, out ui._imgBG, out ui.AsyncProgress, out ui.AsyncImage);
		Fill(ui);
		// The HUD buttons whose Image the controller fades, and the hint bars' canvas.
		foreach (GameObject g in new[] { ui._go_crouch, ui._go_jump, ui._go_attack, ui._go_defence, ui._go_pickup, ui._go_action,
			ui._go_pausebtn, ui._go_carin, ui._go_carout, ui._go_health, ui._go_healthbar, ui._go_acc, ui._go_break, ui._go_rev,
			ui._go_steering, ui._go_gasButton, ui._Btn_RunORWalk.gameObject }) g.AddComponent<Image>();
		ui._panel_HintBars.AddComponent<Canvas>();

		LevelManager lm = Make<LevelManager>("LevelManager");
		lm._i_LevelNo = n;
		lm._uicontroller = ui;
		Make<Fade_>("Fade").gameObject.AddComponent<Image>();
		Make<Charging>("Charging");
		if (n == 11) {
			Make<Level_11_CanvasManager>("Level_11_Canvas");
			TheseSceneEnemies e = Make<TheseSceneEnemies>("TheseSceneEnemies");
			e._go_TheseSceneEnemies = Many(e.transform, "enemy", 3, typeof(v_AIController));
			Make<UnityAds>("UnityAds");
			return;
		}
		Component lv = Make(typeof(lv_1).Assembly.GetType("lv_" + n), "lv_" + n, false);
		// The level script's HUD, camera, player and objective fields are the controller's objects.
		Dictionary<string, GameObject> shared = new Dictionary<string, GameObject> {
			{ "_Crouch", ui._go_crouch }, { "_jump", ui._go_jump }, { "_attack", ui._go_attack }, { "_defence", ui._go_defence },
			{ "_pickUp", ui._go_pickup }, { "_RunORWalk", ui._Btn_RunORWalk.gameObject }, { "_stealth", ui._go_CustomStealth },
			{ "_go_meleeCamera", ui._MeleeCamera }, { "_go_meleePerson", ui._MeleePerson }, { "_pnel_objective", ui._panel_Objective } };
		foreach (FieldInfo f in lv.GetType().GetFields())
			if (shared.ContainsKey(f.Name)) f.SetValue(lv, shared[f.Name]);
		if (lv is lv_1 l1) l1._parashuteObjects = Many(lv.transform, "_parashuteObjects", 2);
		if (lv is lv_2 l2) l2.Friends_getInCar = new GameObject[0];
		if (lv is lv_3 l3) l3._f_Timmer = 100;
		if (lv is lv_5 l5) l5._go_Dancing_EnemiesOnStart = Many(lv.transform, "dancing enemy", 3);
		if (lv is lv_10 l10) l10.Slaves = Many(lv.transform, "slave", 5, typeof(Animator));
		Fill(lv);
	}

	/// <summary>The SoundManager keeps itself across loads: built only when none is left.</summary>
	static void Sound() {
		if (UnityEngine.Object.FindObjectOfType<SoundManager>() == null) Make<SoundManager>("SoundManager");
	}

	/// <summary>The loading screen: a background holding the progress text and bar.</summary>
	static void Loading(Transform parent, out GameObject bg, out Text progress, out Image bar) {
		bg = Child("_imgBG", parent);
		progress = Child("AsyncProgress", bg.transform, typeof(Text)).GetComponent<Text>();
		bar = Child("AsyncImage", bg.transform, typeof(Image)).GetComponent<Image>();
	}

	static T Make<T>(string name, bool fill = true) where T : Component { return (T)Make(typeof(T), name, fill); }

	static Component Make(Type type, string name, bool fill) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		Component c = Add(go, type);
		made.Add(go);
		Roots.Add(go);
		if (fill) Fill(c);
		return c;
	}

	/// <summary>
	/// Gives every empty public field of an engine type (GameObject, Transform, a component, a
	/// Sprite...) a fresh child object named after the field; game-script fields are set by hand.
	/// </summary>
	static void Fill(Component c) {
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				Type ft = f.FieldType;
				if (f.GetValue(c) != null || ft.Assembly != typeof(GameObject).Assembly || !typeof(UnityEngine.Object).IsAssignableFrom(ft)) continue;
				if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) {
					GameObject go = Child(f.Name, c.transform);
					f.SetValue(c, ft == typeof(GameObject) ? go : ft == typeof(Transform) ? go.transform : Add(go, ft));
				} else {
					UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(ft);
					o.name = f.Name;
					f.SetValue(c, o);
				}
			}
	}

	/// <summary>A child object; hint bars, cut scenes, the loading screen and the like start hidden.</summary>
	static GameObject Child(string name, Transform parent, params Type[] components) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.parent = parent;
		foreach (Type t in components) Add(go, t);
		string n = name.ToLowerInvariant();
		bool hidden = false;
		foreach (string h in new[] { "hintbar", "cutscene", "imgbg", "wintrigger", "bijli", "_txt_timmer", "_img_timer", "sneak",
			"_go_carin", "_go_carout", "_edyscamera", "canvasjeep", "watchvideo" })
			hidden |= n.Contains(h);
		go.SetActive(!hidden);
		return go;
	}

	/// <summary>AddComponent&lt;T&gt; for a type known only when the scene is built.</summary>
	public static Component Add(GameObject go, Type type) {
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}

	static GameObject[] Many(Transform parent, string name, int count, params Type[] components) {
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Child(name + " " + (i + 1), parent, components);
		return all;
	}
}
