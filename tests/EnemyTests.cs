using Invector;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class EnemyTests : FightTest {
	[Fact]
	public void StandingPlayerRaisesTheSneakAlertAndCrouchingOneSeesTheStealthButton() {
		UIController ui = Level(6);
		GameObject p = Go("Player", null, 0, 0, "Player"), zone = Go("zone"), sneak = Go("sneak"), enemy = Go("enemy"), back = Go("back", enemy);
		zone.AddComponent<Stealth_Trigger>();
		sneak.AddComponent<SneakAlertPelnetix>();
		back.AddComponent<Backward_Vision>();
		v_AIController ai = enemy.AddComponent<v_AIController>();
		Host.Step();
		Touch(zone, "OnTriggerEnter", p);
		Assert.True(ui.Sneak.activeSelf);
		Touch(zone, "OnTriggerExit", p);
		Assert.False(ui.Sneak.activeSelf);
		UIController.IsCrouch = true;
		Touch(zone, "OnTriggerEnter", p);
		Touch(sneak, "OnTriggerEnter", p);
		Touch(back, "OnTriggerStay", p);
		Assert.False(ui.Sneak.activeSelf);
		Assert.True(ui._go_CustomStealth.activeSelf);
		Touch(back, "OnTriggerExit", p);
		Assert.False(ui._go_CustomStealth.activeSelf);
		UIController.IsCrouch = false;
		Touch(sneak, "OnTriggerEnter", p);
		Assert.True(ui.Sneak.activeSelf);
		Touch(back, "OnTriggerStay", p);
		Assert.False(ui.Sneak.activeSelf);
		Assert.Equal(v_AIMotor.AIStates.Chase, ai.currentState);
		ui.SneakAlert();
		Touch(back, "OnTriggerStay", p);
		Assert.True(ui.Sneak.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KillsSwitchObjectsByRuleAndCarsAndGasKillEnemies() {
		Level(11);
		foreach (GameObject e in Object.FindObjectOfType<TheseSceneEnemies>()._go_TheseSceneEnemies)
			Assert.Equal(v_AIMotor.AIStates.Chase, e.GetComponent<v_AIController>().currentState);
		GameObject lg = Go("LM"), x = Go("x"), y = Go("y"), z = Go("z"), w = Go("w");
		lg.SetActive(false);
		lg.AddComponent<LevelManager>()._input_enemiesToKillThisLevel = 3;
		lg.SetActive(true);
		x.SetActive(false); z.SetActive(false);
		OnEnemyDead Dead(GameObject on, OnEnemyDead.EnabelAfter a, GameObject off, OnEnemyDead.DisabelAfter d) {
			OnEnemyDead o = Make<OnEnemyDead>();
			o.ObjectsToActivate = new[] { on }; o.enableAfter = new[] { a };
			o.ObjectsToDeActivate = new[] { off }; o.disableAfter = new[] { d };
			return o;
		}
		OnEnemyDead e1 = Dead(y, OnEnemyDead.EnabelAfter.ThisEnemyKilled, y, OnEnemyDead.DisabelAfter.ThisEnemyKilled);
		OnEnemyDead e2 = Dead(z, OnEnemyDead.EnabelAfter.NoOfEnemyKilled, w, OnEnemyDead.DisabelAfter.AllEnemyKilled);
		OnEnemyDead e3 = Dead(x, OnEnemyDead.EnabelAfter.AllEnemyKilled, w, OnEnemyDead.DisabelAfter.NoOfEnemyKilled);
		e2.NoOfEnemies = 2; e3.NoOfEnemies = 2;
		e1.EnemyDead();
		Assert.False(y.activeSelf);
		e2.EnemyDead();
		Assert.True(z.activeSelf && w.activeSelf && !x.activeSelf);
		e3.EnemyDead();
		Assert.True(x.activeSelf && w.activeSelf);
		Assert.Equal(3, LevelManager._i_noOfEnemiesKilled);

		GameObject cop = Go("cop"), hit = Go("hit", cop);
		v_AIController ai = cop.AddComponent<v_AIController>();
		hit.AddComponent<DieMeByCar>();
		Touch(hit, "OnTriggerEnter", Go("jeep", null, 0, 0, "VehicleA"));
		Assert.Equal(100, ai.currentHealth);
		Touch(hit, "OnTriggerEnter", Go("car", null, 0, 0, "Vehicle"));
		Assert.Equal(0, ai.currentHealth);
		Assert.Equal(vCharacter.DeathBy.AnimationWithRagdoll, ai.deathBy);

		GasCylinder gas = Make<GasCylinder>();
		gas._go_High_prssureGasParticle = Go("high"); gas._go_Low_prssureGasParticle = Go("low"); gas._go_LeakGasButton = Go("btn");
		OnGasReleaseDamage dmg = Make<OnGasReleaseDamage>();
		dmg._go_police = new GameObject[4];
		for (int i = 0; i < 4; i++) (dmg._go_police[i] = Go("police")).AddComponent<v_AIController>();
		Host.Step();
		Assert.False(gas._go_High_prssureGasParticle.activeSelf || gas._go_Low_prssureGasParticle.activeSelf);
		gas.ActivateHighPressureGas();
		dmg.OnGasReleaseDamageFun();
		Assert.True(gas._go_High_prssureGasParticle.activeSelf && !gas._go_LeakGasButton.activeSelf);
		Host.Run(1);
		foreach (GameObject o in dmg._go_police) Assert.Equal(0, o.GetComponent<v_AIController>().currentHealth);
		Host.Run(1.4f);
		Assert.False(gas._go_Low_prssureGasParticle.activeSelf);
		Host.Run(0.2f);
		Assert.True(gas._go_Low_prssureGasParticle.activeSelf && !gas.enabled);
		Touch(gas.gameObject, "OnTriggerExit", Go("Player", null, 0, 0, "Player"));
		Assert.True(gas._go_LeakGasButton.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KillingACivilianFailsTheMissionLater() {
		UIController ui = Level(8);
		Civilians c = Make<Civilians>();
		c._go_regdollBody = Go("ragdoll");
		Host.Step();
		Assert.False(c._go_regdollBody.activeSelf);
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
	public void LaserSoundsTheAlarmOnceAndFailsTheMissionAndBloodSplashes() {
		UIController ui = Level(8);
		GameObject p = Go("Player", null, 0, 0, "Player"), splash = Go("Splash", null, 0, -900, "Bullet");
		Lazer laser = Make<Lazer>();
		BloodSplash blood = Make<BloodSplash>();
		blood.BloodSplash_Obj = splash;
		Host.Step();
		AudioSource alarm = Object.FindObjectOfType<SoundManager>()._LazerAlarm;
		Touch(laser.gameObject, "OnCollisionEnter", p);
		Touch(laser.gameObject, "OnCollisionEnter", p);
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
		GameObject p = Go("Player", null, 0, 0, "Player"), frank = Go("Major_Frank"), h1 = Go("h1"), h2 = Go("h2");
		AICharacterControl fa = frank.AddComponent<AICharacterControl>();
		CompanionCustom cc = Go("trigger", frank).AddComponent<CompanionCustom>();
		cc._Player = p; cc.HintBarFirnd_One = h1; cc.HintBarFirnd_Two = h2;
		h1.SetActive(false); h2.SetActive(false);
		Touch(cc.gameObject, "OnTriggerEnter", p);
		Assert.Equal(p.transform, fa.target);
		Assert.True(h1.activeSelf && !h2.activeSelf);

		GameObject end = Go("end");
		end.SetActive(false);
		WhenAllEnemyDieLevelSix six = end.AddComponent<WhenAllEnemyDieLevelSix>();
		six._Player = p; six._companion = Go("c0"); six._companion_1 = Go("c1");
		six._hintBarYourFriendAreSave = Go("hint"); six._winTrigger = Go("win");
		six._hintBarYourFriendAreSave.SetActive(false); six._winTrigger.SetActive(false);
		AICharacterControl a0 = six._companion.AddComponent<AICharacterControl>(), a1 = six._companion_1.AddComponent<AICharacterControl>();
		end.SetActive(true);
		Host.Step();
		Assert.True(a0.target == p.transform && a1.target == p.transform);
		Host.Run(3.9f);
		Assert.False(six._hintBarYourFriendAreSave.activeSelf);
		Host.Run(0.2f);
		Assert.True(six._hintBarYourFriendAreSave.activeSelf && six._winTrigger.activeSelf);

		Host.Reset();
		v3rdPersonCamera cam = Make<v3rdPersonCamera>();
		Make<Invector.CharacterController.vTopDownController>();
		playerSwitchManager sw = Make<playerSwitchManager>();
		sw._go_GangsterPlayer = Go("GP", null, 0, 0, "Player"); sw._go_GangsterCompanion = Go("GC", null, 1);
		sw._go_HackerPlayer = Go("HP", null, 2, 0, "Player"); sw._go_HackerCompanion = Go("HC", null, 3);
		string State() => sw._go_GangsterPlayer.transform.position.x + "" + sw._go_GangsterCompanion.activeSelf + sw._go_HackerPlayer.activeSelf + sw._go_HackerCompanion.transform.position.x + cam.target.name;
		Host.Step();
		Assert.Equal("1FalseFalse2GP", State());
		sw._go_GangsterPlayer.transform.position = new Vector3(5, 0, 0);
		Host.SetKey(KeyCode.B, true);
		Host.Step();
		Host.SetKey(KeyCode.B, false);
		Assert.Equal(new Vector3(5, 0, 0), sw._go_GangsterCompanion.transform.position);
		Assert.Equal("5TrueTrue2HP", State());
		Host.SetKey(KeyCode.A, true);
		Host.Step();
		Assert.Equal("5FalseFalse2GP", State());

		Animator an = Make<Animator>();
		FlyingRobot robot = an.gameObject.AddComponent<FlyingRobot>();
		string Flags() => "" + an.GetBool("FlyingRobot_idle") + an.GetBool("FlyingRobot_fly") + an.GetBool("FlyingRobot_run") + an.GetBool("FlyingRobot_die");
		Host.Step();
		Assert.Equal("TrueFalseFalseFalse", Flags());
		robot.FlyingRobot_Fly();
		Assert.Equal("FalseTrueFalseFalse", Flags());
		robot.FlyingRobot_Run();
		Assert.Equal("FalseFalseTrueFalse", Flags());
		robot.FlyingRobot_Die();
		Assert.Equal("FalseFalseFalseTrue", Flags());
		Assert.Empty(Host.Errors);
	}
}
