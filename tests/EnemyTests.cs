/*
 * Checks enemy-side scripts: stealth and vision triggers driving the sneak and stealth UI, death
 * hooks and kill counters, and vehicle and gas kills. It also covers civilian and laser mission
 * failures, companions, the player switch and the flying robot's animator flags. A and D are
 * aliases for OnEnemyDead's enable and disable conditions.
 */
using System.Linq;
using Invector;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;
using A = OnEnemyDead.EnabelAfter;
using D = OnEnemyDead.DisabelAfter;

public class EnemyTests : FightTest {
	[Fact]
	public void SneakAlertAndStealthButton() {
		UIController ui = Level(6);
		GameObject p = Player(), zone = Go("zone"), sneak = Go("sneak"), enemy = Go("enemy"), back = Go("back", enemy);
		zone.AddComponent<Stealth_Trigger>();
		sneak.AddComponent<SneakAlertPelnetix>();
		back.AddComponent<Backward_Vision>();
		v_AIController ai = enemy.AddComponent<v_AIController>();
		Host.Step();
		// Touches g with the player using "OnTrigger" plus m. It returns two digits, Sneak shown
		// then stealth button shown, so "10" means Sneak only.
		string On(GameObject g, string m) { Touch(g, "OnTrigger" + m, p); return "" + (ui.Sneak.activeSelf ? 1 : 0) + (ui._go_CustomStealth.activeSelf ? 1 : 0); }
		Assert.Equal("10", On(zone, "Enter"));
		Assert.Equal("00", On(zone, "Exit"));
		// While crouching, the sneak trigger hides Sneak. Staying in the back vision shows the
		// stealth button, and leaving it hides the button again.
		UIController.IsCrouch = true;
		On(zone, "Enter");
		Assert.Equal("00", On(sneak, "Enter"));
		Assert.Equal("01", On(back, "Stay"));
		Assert.Equal("00", On(back, "Exit"));
		// Standing, the sneak trigger shows Sneak, and staying behind the enemy shows nothing but
		// puts the AI into Chase. After SneakAlert, the same stay shows Sneak.
		UIController.IsCrouch = false;
		Assert.Equal("10", On(sneak, "Enter"));
		Assert.Equal("00", On(back, "Stay"));
		Assert.Equal(v_AIMotor.AIStates.Chase, ai.currentState);
		ui.SneakAlert();
		Assert.Equal("10", On(back, "Stay"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyDeathsAndCounters() {
		Level(11);
		foreach (GameObject e in Object.FindObjectOfType<TheseSceneEnemies>()._go_TheseSceneEnemies)
			Assert.Equal(v_AIMotor.AIStates.Chase, e.GetComponent<v_AIController>().currentState);
		GameObject lg = Go("LM"), x = Go("x"), y = Go("y"), z = Go("z"), w = Go("w");
		// The object is off while the manager is added, so the kill target of 3 is set before the
		// manager is activated.
		Off(lg);
		lg.AddComponent<LevelManager>()._input_enemiesToKillThisLevel = 3;
		lg.SetActive(true);
		Off(x, z);
		OnEnemyDead Dead(GameObject on, A a, GameObject off, D d) {
			OnEnemyDead o = Make<OnEnemyDead>();
			o.ObjectsToActivate = new[] { on }; o.enableAfter = new[] { a };
			o.ObjectsToDeActivate = new[] { off }; o.disableAfter = new[] { d };
			return o;
		}
		// e1 hides y on its own death. e2 shows z at two kills, and e3 shows x once all three are
		// dead. w stays active throughout.
		OnEnemyDead e1 = Dead(y, A.ThisEnemyKilled, y, D.ThisEnemyKilled), e2 = Dead(z, A.NoOfEnemyKilled, w, D.AllEnemyKilled);
		OnEnemyDead e3 = Dead(x, A.AllEnemyKilled, w, D.NoOfEnemyKilled);
		e2.NoOfEnemies = 2; e3.NoOfEnemies = 2;
		e1.EnemyDead();
		Assert.False(y.activeSelf);
		e2.EnemyDead();
		Assert.True(z.activeSelf && w.activeSelf && !x.activeSelf);
		e3.EnemyDead();
		Assert.True(x.activeSelf && w.activeSelf);

		GameObject cop = Go("cop"), hit = Go("hit", cop);
		v_AIController ai = cop.AddComponent<v_AIController>();
		hit.AddComponent<DieMeByCar>();
		// A VehicleA contact leaves health at 100. A Vehicle contact takes it to 0 with a ragdoll
		// death.
		Touch(hit, "OnTriggerEnter", Go("jeep", null, 0, 0, "VehicleA"));
		Assert.Equal(100, ai.currentHealth);
		Touch(hit, "OnTriggerEnter", Go("car", null, 0, 0, "Vehicle"));
		Assert.Equal(0, ai.currentHealth);
		Assert.Equal(vCharacter.DeathBy.AnimationWithRagdoll, ai.deathBy);

		GasCylinder gas = Make<GasCylinder>();
		GameObject hi = gas._go_High_prssureGasParticle = Go("high"), lo = gas._go_Low_prssureGasParticle = Go("low"), btn = gas._go_LeakGasButton = Go("btn");
		OnGasReleaseDamage dmg = Make<OnGasReleaseDamage>();
		dmg._go_police = new GameObject[4];
		for (int i = 0; i < 4; i++) (dmg._go_police[i] = Go("police")).AddComponent<v_AIController>();
		Host.Step();
		Assert.False(hi.activeSelf || lo.activeSelf);
		gas.ActivateHighPressureGas();
		dmg.OnGasReleaseDamageFun();
		Assert.True(hi.activeSelf && !btn.activeSelf);
		// All four police are at 0 health within 1 s. The low-pressure particle appears between
		// 2.4 and 2.6 s, and the gas script disables itself.
		Host.Run(1);
		foreach (GameObject o in dmg._go_police) Assert.Equal(0, o.GetComponent<v_AIController>().currentHealth);
		Host.Run(1.4f);
		Assert.False(lo.activeSelf);
		Host.Run(0.2f);
		Assert.True(lo.activeSelf && !gas.enabled);
		// The player leaving the gas trigger brings the leak button back.
		Touch(gas.gameObject, "OnTriggerExit", Player());
		Assert.True(btn.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KillingACivilianFailsTheMissionLater() {
		UIController ui = Level(8);
		Civilians c = Make<Civilians>();
		c._go_regdollBody = Go("ragdoll");
		Host.Step();
		Assert.False(c._go_regdollBody.activeSelf);
		// The ragdoll shows and the civilian hides a frame later. The mission fails between 1.4
		// and 1.5 s after that.
		c.CreateRegdoll();
		Host.Step();
		Assert.True(c._go_regdollBody.activeSelf && !c.gameObject.activeSelf);
		Host.Run(1.4f);
		Assert.False(ui._panel_MissionFail.activeSelf);
		Host.Run(0.1f);
		Assert.True(ui._panel_MissionFail.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LaserFailsTheMissionAndBloodSplashes() {
		UIController ui = Level(8);
		GameObject p = Player(), splash = Go("Splash", null, 0, -900, "Bullet");
		Lazer laser = Make<Lazer>();
		BloodSplash blood = Make<BloodSplash>();
		blood.BloodSplash_Obj = splash;
		Host.Step();
		AudioSource alarm = Object.FindObjectOfType<SoundManager>()._LazerAlarm;
		// Two laser contacts start the alarm. The fail panel shows and the alarm stops between 1.9
		// and 2.1 s, and "lazer se" is logged just once.
		for (int i = 0; i < 2; i++) Touch(laser.gameObject, "OnCollisionEnter", p);
		Assert.True(alarm.isPlaying);
		Host.Run(1.9f);
		Assert.False(ui._panel_MissionFail.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionFail.activeSelf && !alarm.isPlaying);
		Assert.Equal(2, Log.ToString().Split("lazer se").Length);
		blood.BloodInstantly();
		blood.gameObject.SetActive(false);
		Assert.Equal(3, Count("Bullet"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CompanionsFollowAndThePlayerSwitches() {
		GameObject p = Player(), frank = Go("Major_Frank"), h1 = Go("h1"), h2 = Go("h2");
		AICharacterControl fa = frank.AddComponent<AICharacterControl>();
		CompanionCustom cc = Go("trigger", frank).AddComponent<CompanionCustom>();
		cc._Player = p; cc.HintBarFirnd_One = h1; cc.HintBarFirnd_Two = h2;
		Off(h1, h2);
		// The player entering the trigger makes Frank follow the player and shows only the first
		// hint.
		Touch(cc.gameObject, "OnTriggerEnter", p);
		Assert.Equal(p.transform, fa.target);
		Assert.True(h1.activeSelf && !h2.activeSelf);

		GameObject hint = Go("hint"), win = Go("win");
		Off(hint, win);
		WhenAllEnemyDieLevelSix six = Make<WhenAllEnemyDieLevelSix>();
		six._Player = p; six._companion = Go("c0"); six._companion_1 = Go("c1"); six._hintBarYourFriendAreSave = hint; six._winTrigger = win;
		AICharacterControl a0 = six._companion.AddComponent<AICharacterControl>(), a1 = six._companion_1.AddComponent<AICharacterControl>();
		// Both companions target the player from the first frame. The safe hint and win trigger
		// appear between 3.9 and 4.1 s.
		Host.Step();
		Assert.True(a0.target == p.transform && a1.target == p.transform);
		Host.Run(3.9f);
		Assert.False(hint.activeSelf);
		Host.Run(0.2f);
		Assert.True(hint.activeSelf && win.activeSelf);

		Host.Reset();
		v3rdPersonCamera cam = Make<v3rdPersonCamera>();
		Make<Invector.CharacterController.vTopDownController>();
		playerSwitchManager sw = Make<playerSwitchManager>();
		GameObject gp = sw._go_GangsterPlayer = Go("GP", null, 0, 0, "Player"), gc = sw._go_GangsterCompanion = Go("GC", null, 1);
		GameObject hp = sw._go_HackerPlayer = Go("HP", null, 2, 0, "Player"), hc = sw._go_HackerCompanion = Go("HC", null, 3);
		// Gives each object's x and active sign, then the camera target's name. "1+1-2-2+GP" means
		// gp was moved onto gc at x=1 and hc onto hp at x=2, with the gangster player active and
		// followed.
		string State() => string.Concat(new[] { gp, gc, hp, hc }.Select(g => g.transform.position.x + (g.activeSelf ? "+" : "-"))) + cam.target.name;
		Host.Step();
		Assert.Equal("1+1-2-2+GP", State());
		gp.transform.position = new Vector3(5, 0, 0);
		Host.SetKey(KeyCode.B, true);
		Host.Step();
		hp.transform.position = new Vector3(7, 0, 0);
		Host.Step();
		Host.SetKey(KeyCode.B, false);
		// After B, the hacker is played: gc takes gp's x=5 and hc is left at 2. A then swaps back,
		// moving gp onto gc and hc onto hp at 7.
		Assert.Equal("5-5+7+2-HP", State());
		Host.SetKey(KeyCode.A, true);
		Host.Step();
		Assert.Equal("5+5-7-7+GP", State());

		Animator an = Make<Animator>();
		FlyingRobot robot = an.gameObject.AddComponent<FlyingRobot>();
		// One digit per flag in the order idle, fly, run, die. Each call sets only its own flag.
		string Flags() => string.Concat(new[] { "idle", "fly", "run", "die" }.Select(f => an.GetBool("FlyingRobot_" + f) ? 1 : 0));
		Host.Step();
		Assert.Equal("1000", Flags());
		robot.FlyingRobot_Fly();
		Assert.Equal("0100", Flags());
		robot.FlyingRobot_Run();
		Assert.Equal("0010", Flags());
		robot.FlyingRobot_Die();
		Assert.Equal("0001", Flags());
		Assert.Empty(Host.Errors);
	}
}
