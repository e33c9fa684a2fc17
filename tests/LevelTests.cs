/*
 * Tests the per-level scripts of levels 1 to 10 inside a loaded level, mostly by advancing
 * simulated time and checking when hints, enemies and panels appear. Add builds a script on a new
 * object and fills every empty public GameObject field with a fresh child, so a script can run
 * without a scene that was built for it. Fields whose names contain "hint" or "cut" start
 * inactive, so a test can see the script show them. Count reads the shared log to check how often
 * the mission-fail ad ("interstitial 5") has fired, which tells whether the level failed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest {
	/// <summary>A script on a new object whose empty GameObject fields get fresh children (hints and cut scenes hidden).</summary>
	internal static Component Add(System.Type t) {
		// Only public GameObject fields that are still null get a child, so values set by the
		// script's own initializer are kept; array fields are left null.
		Component c = Scenes.Add(new GameObject(t.Name), t);
		foreach (var f in t.GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(c) == null)) {
			GameObject g = new GameObject(f.Name);
			g.transform.parent = c.transform;
			// The match is case-insensitive and may fall anywhere in the name, so _hintbar_0 and
			// _CutScene start hidden while _attack starts active.
			g.SetActive(!System.Text.RegularExpressions.Regex.IsMatch(f.Name, "(?i)hint|cut"));
			f.SetValue(c, g);
		}
		return c;
	}
	internal static T Add<T>() where T : Component { return (T)Add(typeof(T)); }

	/// <summary>
	/// Splitting on s gives one more piece than there are matches: a log with "x" twice splits into
	/// three pieces, so the count is 2.
	/// </summary>
	internal int Count(string s) { return Log.ToString().Split(s).Length - 1; }

	static Collider Touch(string name, string tag = "Untagged") {
		Collider c = Make<BoxCollider>(name);
		c.tag = tag;
		return c;
	}

	[Fact]
	public void Level1ParachuteLandsOnTerrainAndGroundPlayBegins() {
		UIController ui = Level(1, false);
		lv_1 l = Object.FindObjectOfType<lv_1>();
		// On load the melee player, its camera, the friend and the attack button are hidden, and
		// only the objective and jump controls are shown.
		Assert.False(l._go_meleePerson.activeSelf || l._go_meleeCamera.activeSelf || l._go_Friend_1.activeSelf || l._attack.activeSelf);
		Assert.True(l._pnel_objective.activeSelf && l._jump.activeSelf);
		ui.OpenGamePlay();
		GameObject chute = l._parashuteObjects[0];
		Animator anim = chute.AddComponent<Animator>();
		Rigidbody rb = chute.AddComponent<Rigidbody>();
		chute.AddComponent<ParashuteManager>();
		BaseDetector d = Make<BaseDetector>();
		d.transform.parent = chute.transform;
		d._go_ParashuteFBX = new GameObject("fbx");
		d._parashuteCamera = new GameObject("cam");
		Host.Step();
		// Device tilt of 0.5 on x gives the chute a velocity of (2, ?, 1); with the tilt back at
		// zero, holding left and up gives (-2, ?, 5).
		Host.SetAcceleration(new Vector3(0.5f, 0, 0));
		Host.Step();
		Assert.Equal(2, rb.velocity.x, 3);
		Assert.Equal(1, rb.velocity.z, 3);
		Host.SetAcceleration(new Vector3(0, 0, 0));
		Host.SetKey(KeyCode.LeftArrow, true);
		Host.SetKey(KeyCode.UpArrow, true);
		Host.Step();
		Assert.Equal(-2, rb.velocity.x, 3);
		Assert.Equal(5, rb.velocity.z, 3);
		// The chute is made kinematic and placed at (5, 0, 7) so that the later check on where the
		// melee player appears does not depend on physics.
		rb.isKinematic = true;
		chute.transform.position = new Vector3(5, 0, 7);

		// The first hint appears between 2.9 s and 3.1 s after Hint_1_read.
		l.Hint_1_read();
		Host.Run(2.9f);
		Assert.False(l._hintbar_0.activeSelf);
		Host.Run(0.2f);
		Assert.True(l._hintbar_0.activeSelf);
		l._hintbar_0.SetActive(false);
		l.DestroyDeviveMotionHint();
		Host.Step();
		Assert.True(l._go_deviceHint == null);

		// Touching "Terrain" sets the LAnding animator flag and hides the chute model; the water
		// collider touched afterwards does not fail the level, as the final interstitial 5 count
		// of 0 shows.
		d.SendMessage("OnTriggerEnter", Touch("Terrain"));
		d.SendMessage("OnTriggerEnter", Touch("WaterCollider"));
		Assert.True(anim.GetBool("LAnding"));
		Assert.False(d._go_ParashuteFBX.activeSelf);
		// About 5 s after landing, the chute camera and every parachute object are destroyed, and
		// the melee player and camera take over at the landing spot.
		Host.Run(4.9f);
		Assert.True(d._parashuteCamera != null);
		Host.Run(0.2f);
		Assert.True(d._parashuteCamera == null && l._parashuteObjects.All(o => o == null));
		Assert.True(l._go_meleePerson.activeSelf && l._go_meleeCamera.activeSelf);
		Assert.Equal(new Vector3(5, 0, 7), l._go_meleePerson.transform.position);
		Assert.True(ui._panel_inGame.activeSelf && !l._go_Friend_1.activeSelf);
		// The friend and the first hint appear one second after the ground play begins.
		Host.Run(1);
		Assert.True(l._go_Friend_1.activeSelf && l._hintbar_0.activeSelf);
		Assert.Equal(0, Count("interstitial 5"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level1WaterFailsTheMission() {
		Level(1);
		WaterCollider w = Make<WaterCollider>();
		BaseDetector d = Make<BaseDetector>();
		d.transform.parent = new GameObject("chute").transform;
		d.transform.parent.gameObject.AddComponent<Animator>();
		Host.Step();
		// The water only reacts to the Player tag; the untagged log is ignored.
		w.SendMessage("OnTriggerEnter", Touch("log"));
		w.SendMessage("OnTriggerEnter", Touch("player", "Player"));
		// Falling in water fails the level 2 s later, which is logged once as interstitial 5.
		Host.Run(1.9f);
		Assert.Equal(0, Count("interstitial 5"));
		Host.Run(0.2f);
		Assert.Equal(1, Count("interstitial 5"));
		// For the chute detector, hitting an object named WaterCollider fails at once (the count
		// reaches 2), while hitting Terrain neither fails nor sets LAnding.
		d.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("WaterCollider") });
		d.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Terrain") });
		Assert.Equal(2, Count("interstitial 5"));
		Assert.False(d.GetComponentInParent<Animator>().GetBool("LAnding"));
		// The fail froze time, so it is resumed here; then, with the level number set to 2,
		// touching the water no longer fails anything.
		Time.timeScale = 1;
		Object.FindObjectOfType<LevelManager>()._i_LevelNo = 2;
		w.SendMessage("OnTriggerEnter", Touch("player", "Player"));
		Host.Run(3);
		Assert.Equal(2, Count("interstitial 5"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EachJungleLevelSetsItsHudAndOpensItsFirstHintAfterASecond() {
		for (int n = 2; n <= 10; n++) {
			Host.Reset();
			Level(n);
			// Each lv_n type is looked up in the same assembly as lv_1; F returns the first public
			// field whose name matches the pattern.
			MonoBehaviour lv = (MonoBehaviour)Object.FindObjectOfType(typeof(lv_1).Assembly.GetType("lv_" + n));
			GameObject F(string name) => (GameObject)lv.GetType().GetFields().First(f => System.Text.RegularExpressions.Regex.IsMatch(f.Name, name)).GetValue(lv);
			// Picks the first hint field whose name ends in _0 or _00, whatever its letter case.
			GameObject hint = F("(?i)hint.*_00?$");
			Assert.True(F("_Crouch").activeSelf && F("_attack").activeSelf && !F("_pickUp").activeSelf && !F("_stealth").activeSelf);
			Host.Run(0.9f);
			Assert.False(hint.activeSelf);
			Host.Run(0.2f);
			Assert.True(hint.activeSelf, "level " + n);
			Assert.Empty(Host.Errors);
		}
		// Lv_1_cs has the same one-second hint delay even when its hint starts hidden.
		Lv_1_cs guard = Add<Lv_1_cs>();
		guard._hintBar_0.SetActive(false);
		Host.Run(0.9f);
		Assert.False(guard._hintBar_0.activeSelf);
		Host.Run(0.2f);
		Assert.True(guard._hintBar_0.activeSelf);
	}

	[Fact]
	public void Level2TurnsOnPickUpAtTheSecondKill() {
		Level(2);
		lv_2 l = Object.FindObjectOfType<lv_2>();
		Host.Step();
		// The first kill leaves the pick-up button hidden; the second shows it.
		l.CountingKilledAnimal();
		Assert.False(l._pickUp.activeSelf);
		l.CountingKilledAnimal();
		Assert.True(l._pickUp.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level3CountsDownToFailureUntilTheLockPickOpens() {
		Level(3);
		lv_3 l = Object.FindObjectOfType<lv_3>();
		Assert.False(l._panelLOcPic.activeSelf);
		// L keeps the phone charged, so only the clock can fail the level.
		Host.SetKey(KeyCode.L, true);
		// The clock starts at 100: after 1.05 s it shows "99" with a fill of 0.99, after 99 s
		// "01", and one second later the level fails once.
		l.StartDecreaseTimmer();
		Assert.True(l._tXt_timmer.gameObject.activeSelf && l._img_timer.gameObject.activeSelf);
		Host.Run(1.05f);
		Assert.Equal("99", l._tXt_timmer.text);
		Assert.Equal(0.99f, l._img_timer.fillAmount, 4);
		Host.Run(98);
		Assert.Equal("01", l._tXt_timmer.text);
		Assert.Equal(0, Count("interstitial 5"));
		Host.Run(1);
		Assert.Equal(1, Count("interstitial 5"));
		// After time is resumed the clock stays at "00" and does not fail again.
		Time.timeScale = 1;
		Host.Run(2);
		Assert.Equal("00", l._tXt_timmer.text);
		Assert.Equal(1, Count("interstitial 5"));
		// Opening the lock-pick panel destroys the clock object and its text within 2 s without
		// failing the level.
		l.OpenLOcpicPanel();
		Host.Run(2);
		Assert.Equal(1, Count("interstitial 5"));
		Assert.True(l._panelLOcPic.activeSelf && l._go_WholeClock == null && l._tXt_timmer == null);
		l.Level_3_jungleLocPicEffects();
		Assert.True(l._bijliEffects.activeSelf && l._hintBar.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level4ResetsTreesOpensTheHitBoxAndTheWayHome() {
		playerUtilityStore.SetTotalNoOfTreesYouHave(5);
		Level(4);
		lv_4 l = Object.FindObjectOfType<lv_4>();
		// Loading level 4 resets the saved tree count from 5 to 0.
		Assert.Equal(0, playerUtilityStore.GetTotalNoOfTreesYouHave());
		Assert.False(l._go_hitboxCollider.activeSelf || l._go_WinTrigger.activeSelf);
		l.HitBoxColliders();
		// The hit box is active at 0.45 s after HitBoxColliders and inactive again by 0.55 s.
		Host.Run(0.45f);
		Assert.True(l._go_hitboxCollider.activeSelf);
		Host.Run(0.1f);
		Assert.False(l._go_hitboxCollider.activeSelf);
		l.GoBackToHouseAgain();
		Assert.True(l._go_hintBar_1.activeSelf && l._go_WinTrigger.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level5DancersAppearInTurnAndTheRetreatHintFollows() {
		Level(5);
		lv_5 l = Object.FindObjectOfType<lv_5>();
		GameObject[] e = l._go_Dancing_EnemiesOnStart;
		string Shown() => string.Concat(e.Select(o => o.activeSelf ? "1" : "0"));
		// The three dancers appear in turn, shown in the string as one digit each: the first by
		// 0.55 s, the second by 1.85 s and the third by 2.55 s.
		Host.Run(0.45f);
		Assert.Equal("000", Shown());
		Host.Run(0.1f);
		Assert.Equal("100", Shown());
		Host.Run(1.3f);
		Assert.Equal("110", Shown());
		Host.Run(0.7f);
		Assert.Equal("111", Shown());
		l.GoBackAndComeUpWithStratigy();
		// The retreat hint appears between 7.9 s and 8.1 s after GoBackAndComeUpWithStratigy.
		Host.Run(7.9f);
		Assert.False(l._hintBarGoBack.activeSelf);
		Host.Run(0.2f);
		Assert.True(l._hintBarGoBack.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level7PlaysItsCutSceneThenCompletes() {
		playerUtilityStore.SetTotalNoOfTreesYouHave(5);
		UIController ui = Level(7);
		lv_7 l = Object.FindObjectOfType<lv_7>();
		Assert.Equal(0, playerUtilityStore.GetTotalNoOfTreesYouHave());
		l.TreesMoreThanRequired();
		Assert.True(l._go_hintbar_01.activeSelf);
		// Completing shows the cut scene first; the complete panel follows between 5.9 s and 6.1
		// s.
		l.LevelSevenComplete();
		Assert.True(l._cutScene.activeSelf);
		Host.Run(5.9f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level10ShowsItsSlavesAndFreesThemWithTheIdleController() {
		Level(10);
		lv_10 l = Object.FindObjectOfType<lv_10>();
		AnimatorActivatorLevelTen a = Make<AnimatorActivatorLevelTen>();
		a._lv_10 = l;
		string Shown() => string.Concat(l.Slaves.Select(o => o.activeSelf ? "1" : "0"));
		RuntimeAnimatorController C(int i) => l.Slaves[i].GetComponent<Animator>().runtimeAnimatorController;
		Host.Step();
		// Each slave gets its own clone of the idle controller, so no two slaves share a
		// controller instance.
		Assert.Equal("idle 1(Clone)", C(4).name);
		Assert.NotSame(C(0), C(1));
		// Slave 2 is shown from the start, slave 0 appears between 0.4 s and 0.6 s, and all five
		// are shown by 1.6 s.
		Host.Run(0.4f);
		Assert.Equal("00100", Shown());
		Host.Run(0.2f);
		Assert.Equal("10100", Shown());
		Host.Run(1);
		Assert.Equal("11111", Shown());
		RuntimeAnimatorController before = C(2);
		// Holding Z gives slave 2 a fresh idle clone in place of its current controller.
		Host.SetKey(KeyCode.Z, true);
		Host.Step();
		Assert.NotSame(before, C(2));
		Assert.Equal("idle 1(Clone)", C(2).name);
		Assert.Empty(Host.Errors);
	}
}
