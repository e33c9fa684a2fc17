/*
 * Checks level triggers, destroy-driven learning objects, timed switchers, the screen fade and
 * particle helpers. Components are built with Make, simulated time is advanced with Step or Run,
 * and each expected change is bracketed by one check just before its time and one just after.
 */
using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TriggerAndEffectTests : GameTest {
	/// <summary>
	/// Starts inactive, so a later activeSelf of true can only come from the component under test.
	/// </summary>
	static GameObject Off() {
		GameObject g = new GameObject("go");
		g.SetActive(false);
		return g;
	}

	[Fact]
	public void TriggerWithItsTagSwitchesItsListsAndWinsAfterItsDelayAndTheFade() {
		UIController ui = Play.Level("level_3", out _);
		TriggerSystem t = Make<TriggerSystem>();
		t.ObjectsToActivate = new[] { Off() };
		t.ObjectsToDeactivate = new GameObject[0];
		t.Tag = "Player";
		t.WinTrigger = t.LoseTrigger = t.ToDestroy = true;
		t._f_DelayMissionCojmplete = 1;
		Host.Step();
		t.SendMessage("OnTriggerEnter", Play.Tagged("Enemy"));
		Assert.False(t.ObjectsToActivate[0].activeSelf);
		// After one step, ToDestroy makes t compare equal to null, as Unity does for destroyed
		// objects.
		t.SendMessage("OnTriggerEnter", ui._MeleePerson.AddComponent<BoxCollider>());
		Host.Step();
		Assert.True(t.ObjectsToActivate[0].activeSelf && t == null);
		// With a 1 s delay, the win panel is expected between 2.9 and 3.1 s after the entry.
		Host.Run(2.9f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf && !ui._panel_MissionFail.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LocalTriggerRunsItsNamedExtraLosesAfterItsDelayAndIsRemoved() {
		UIController ui = Play.Level("level_3", out _);
		lv_1_jungle j = Make<lv_1_jungle>();
		// Gives every public GameObject field of lv_1_jungle its own object, so none of them is
		// null.
		foreach (var f in typeof(lv_1_jungle).GetFields()) if (f.FieldType == typeof(GameObject)) f.SetValue(j, new GameObject("go"));
		Animator gate = j._wearHouseGate.AddComponent<Animator>();
		// Only t carries the name wearHouseGate, and only for it is the gate's animator bool
		// checked.
		TriggerSysForLocalObjects t = Make<TriggerSysForLocalObjects>("wearHouseGate"), d = Make<TriggerSysForLocalObjects>();
		t.ObjectsToActivate = new[] { Off() };
		d.ObjectsToActivate = t.ObjectsToDeactivate = d.ObjectsToDeactivate = new GameObject[0];
		t.Tag = d.Tag = "Player";
		t.LoseTrigger = t.ToDestroy = d.ToDestroy = true;
		t._f_DelayMissionCojmplete = 1;
		Host.Step();
		t.SendMessage("OnTriggerEnter", Play.Tagged("Player"));
		d.SendMessage("OnTriggerEnter", Play.Tagged("Player"));
		Assert.True(gate.GetBool("openWearHouseGatw") && t.ObjectsToActivate[0].activeSelf);
		Host.Run(0.9f);
		// Both triggers are gone by 0.9 s, while the fail panel waits for t's 1 s delay.
		Assert.False(t || d || ui._panel_MissionFail.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionFail.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DestroyedLearningObjectWinsAfterItsDelayAndTheFadeOrLosesAfterItsDelay() {
		foreach (bool win in new[] { true, false }) {
			Host.Reset();
			UIController ui = Play.Level("level_3", out _);
			LearningDestroyFunctionality l = Make<LearningDestroyFunctionality>();
			l.ObjectsToActivate = l.ObjectsToDeactivate = new GameObject[0];
			l._f_DelayMissionCojmplete = 1;
			l.WinTrigger = l.fade = win;
			l.LoseTrigger = !win;
			Host.Step();
			Object.Destroy(l.gameObject);
			GameObject panel = win ? ui._panel_MissionComplete : ui._panel_MissionFail;
			// fade is set only in the win case, which is why that case waits two seconds longer
			// than the lose case.
			Host.Run(win ? 2.9f : 0.9f);
			Assert.False(panel.activeSelf);
			Host.Run(0.2f);
			Assert.True(panel.activeSelf);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DestroyedLearningObjectSwitchesItsListsThenHealsOrDamages() {
		vThirdPersonMotor m = Make<vThirdPersonMotor>();
		m.gameObject.AddComponent<CustomMeleePlayer>();
		GameObject on = new GameObject("go"), off = new GameObject("go");
		on.SetActive(false);
		LearningDestroyFunctionality a = Make<LearningDestroyFunctionality>(), b = Make<LearningDestroyFunctionality>();
		a.ObjectsToActivate = new[] { on }; a.ObjectsToDeactivate = new[] { off };
		b.ObjectsToActivate = b.ObjectsToDeactivate = new GameObject[0];
		// a adds 10 on destruction and b removes 30, giving the asserted 110 and then 80.
		a._player = b._player = m.gameObject;
		a.HealthIncreament = b.HealthDecreament = true;
		a._f_healthAmount = 10; b._f_healthAmount = 30;
		Host.Step();
		Object.Destroy(a.gameObject);
		Host.Step();
		Assert.True(on.activeSelf && !off.activeSelf);
		Assert.Equal(110, m.currentHealth);
		// b is never destroyed directly; holding A for one step must remove it.
		Host.SetKey(KeyCode.A, true);
		Host.Step();
		Assert.False(b);
		Assert.Equal(80, m.currentHealth);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AutoObjectSwitchesItsTargetAfterItsTimeEachTimeItIsEnabled() {
		GameObject t = new GameObject("go"), g = new GameObject("go");
		g.SetActive(false);
		AutoObject a = g.AddComponent<AutoObject>();
		// Before Active is set, the target goes off after Time, and so does the component's own
		// object through Deactivate_This; re-enabling with Active set turns the target on.
		a.Time = 1; a.Object = t; a.Deactivate_This = true;
		g.SetActive(true);
		Host.Run(0.9f);
		Assert.True(t.activeSelf && g.activeSelf);
		Host.Run(0.2f);
		Assert.False(t.activeSelf || g.activeSelf);
		a.Active = true;
		g.SetActive(true);
		Host.Run(1.1f);
		Assert.True(t.activeSelf);
	}

	[Fact]
	public void DestroyMeAfterXtimeRemovesItsObjectAfterItsTime() {
		DestroyMeAfterXtime d = Make<DestroyMeAfterXtime>();
		d._f_DestroyTime = 1;
		Host.Run(1);
		Assert.True(d);
		Host.Run(0.1f);
		Assert.False(d);
	}

	[Fact]
	public void FadeGoesToBlackAndBackAndClearsOnWin() {
		Fade_ f = Make<Fade_>();
		CanvasRenderer r = f.gameObject.AddComponent<Image>().canvasRenderer;
		Host.Step();
		f.Fade_Func(null, null);
		// Sampled each second, the alpha rises to black over 2 s and falls back to clear over the
		// next 2 s.
		foreach (float alpha in new[] { 0.5f, 1, 0.5f, 0 }) {
			Host.Run(1);
			Assert.Equal(alpha, r.GetAlpha(), 3);
		}
		Color c = f.GetComponent<Image>().color;
		Assert.True(c.r + c.g + c.b == 0 && c.a == 1);
		f.Fade_Func(null, null);
		Host.Run(1);
		f.AlphaOnWin();
		Assert.Equal(0, r.GetAlpha());
		Host.Step();
		Assert.False(f);
	}

	[Fact]
	public void FinishedEffectIsRemovedOrDeactivated() {
		ParticleSystem a = Make<ParticleSystem>(), b = Make<ParticleSystem>();
		a.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		b.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		// Both effects end between 4.8 and 5.6 s; OnlyDeactivate keeps b but switches its object
		// off.
		Host.Run(4.8f);
		Assert.True(a && b.gameObject.activeSelf);
		Host.Run(0.8f);
		Assert.False(a);
		Assert.True(b && !b.gameObject.activeSelf);
	}

	[Fact]
	public void RotatorsTurnByTheirRatePerSecond() {
		CFX_AutoRotate r = Make<CFX_AutoRotate>();
		r.rotation = new Vector3(0, 90, 0);
		CFX_Demo_RotateCamera c = Make<CFX_Demo_RotateCamera>();
		c.rotationCenter = new GameObject("go").transform;
		c.rotationCenter.position = new Vector3(1, 0, 0);
		c.transform.position = new Vector3(1, 0, 10);
		Host.Run(1);
		// At 90° per second around y, one second turns forward (0,0,1) to (1,0,0).
		Assert.Equal(1, r.transform.TransformDirection(Vector3.forward).x, 3);
		Host.Run(2);
		// Starting 10 m along z from the centre at (1,0,0), ending at (11,0,0) is a net quarter
		// turn.
		Assert.Equal(11, c.transform.position.x, 3);
		Assert.Equal(0, c.transform.position.z, 3);
	}

	[Fact]
	public void ThreadFixHoldsEmissionOneFrameThenRestarts() {
		ParticleSystem p = Make<ParticleSystem>();
		Host.Run(5.1f);
		// Adding the fix turns emission off at once, and the next step restarts it with the system
		// alive.
		p.gameObject.AddComponent<CFX_ShurikenThreadFix>();
		Assert.False(p.enableEmission);
		Host.Step();
		Assert.True(p.enableEmission && p.IsAlive(true));
	}
}
