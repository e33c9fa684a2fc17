/*
 * Checks timed text and scene-switch scripts: the hint bar and auto typists, cut-scene lists, the
 * fade swap, level 7's defused-machine gate and level 8's marker trigger. Script objects are built
 * inactive and switched on once their fields are set, so the scripts start with those fields
 * filled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LevelTests;

public class HintAndCutSceneTests : GameTest {
	[Fact]
	public void HintBarTypesItsStoryAndReturnClosesIt() {
		UIController ui = Level(2);
		GameObject go = new GameObject("hint");
		go.SetActive(false);
		HintBarAutoType h = go.AddComponent<HintBarAutoType>();
		h._t_txt = Make<Text>();
		h._t_txt.text = "old";
		h.story = "Hi!";
		h._go_okButton = new GameObject("ok");
		h._nextPanel = new GameObject("next");
		h._go_okButton.SetActive(false);
		h._nextPanel.SetActive(false);
		go.SetActive(true);
		// Time is paused first, so the check shows that opening the hint bar sets timeScale back
		// to 1.
		Time.timeScale = 0;
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		// The first frame shows one letter, and all of "Hi!" is there by 0.2 s. Return then
		// destroys the bar, opens the next panel and brings back the HUD.
		Assert.Equal("H", h._t_txt.text);
		Assert.True(h._go_okButton.activeSelf && ui._panel_HintBars.activeSelf && !ui._panel_inGame.activeSelf);
		Host.Run(0.2f);
		Assert.Equal("Hi!", h._t_txt.text);
		Host.SetKey(KeyCode.Return, true);
		Host.Step();
		Assert.True(go == null && h._nextPanel.activeSelf && ui._panel_inGame.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AutoTypeTypesThenOpensTheNextPanel() {
		GameObject go = new GameObject("auto");
		go.SetActive(false);
		AutoType a = go.AddComponent<AutoType>();
		a._t_txt = Make<Text>();
		a._t_txt.text = "old";
		a.story = "ab";
		a._nextPanel = new GameObject("next");
		a._nextPanel.SetActive(false);
		go.SetActive(true);
		Host.Step();
		// "ab" is complete by 0.1 s, but the next panel opens only between 0.1 and 0.2 s, when the
		// typist also deactivates itself.
		Assert.Equal("a", a._t_txt.text);
		Host.Run(0.1f);
		Assert.Equal("ab", a._t_txt.text);
		Assert.False(a._nextPanel.activeSelf);
		Host.Run(0.1f);
		Assert.True(a._nextPanel.activeSelf && !go.activeSelf);
		Assert.Empty(Host.Errors);
	}

	static CutSceneManager Cut(string name) {
		CutSceneManager c = Make<CutSceneManager>(name);
		c.ObjectsToActivate = new[] { new GameObject("on") };
		c.ObjectsToActivate[0].SetActive(false);
		c.ObjectsToDeactivate = new[] { new GameObject("off") };
		return c;
	}

	[Fact]
	public void CutSceneListsApplyAtStartInLevels1_4And7Only() {
		// The lists of an object named "cut" apply at start in level 4 but not in level 5. An
		// object named "Camera" applies its lists only when CAmera_cs_1_p1 is called, which also
		// destroys it.
		foreach (int n in new[] { 4, 5 }) {
			Host.Reset();
			Level(n);
			CutSceneManager c = Cut("cut"), cam = Cut("Camera");
			Host.Step();
			Assert.Equal(n == 4, c.ObjectsToActivate[0].activeSelf && !c.ObjectsToDeactivate[0].activeSelf);
			Assert.False(cam.ObjectsToActivate[0].activeSelf || !cam.ObjectsToDeactivate[0].activeSelf);
			cam.CAmera_cs_1_p1();
			Host.Step();
			Assert.True(cam == null && cam.ObjectsToActivate[0].activeSelf && !cam.ObjectsToDeactivate[0].activeSelf);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void CutSceneFadeSwapsTheListsAfterTwoSeconds() {
		GameObject go = new GameObject("fade");
		go.SetActive(false);
		CutSceneFade f = go.AddComponent<CutSceneFade>();
		f.FadeIn = new GameObject("in");
		f.FadeOut = new GameObject("out");
		f.ObjectToactivate = new[] { new GameObject("on") };
		f.ObjectToactivate[0].SetActive(false);
		f.ObjectToDeactivate = new[] { new GameObject("off") };
		go.SetActive(true);
		// FadeIn shows as soon as the object activates. The lists swap between 1.9 and 2.1 s.
		Assert.True(f.FadeIn.activeSelf && !f.FadeOut.activeSelf);
		Host.Run(1.9f);
		Assert.False(f.ObjectToactivate[0].activeSelf);
		Host.Run(0.2f);
		Assert.True(!f.FadeIn.activeSelf && f.FadeOut.activeSelf && f.ObjectToactivate[0].activeSelf && !f.ObjectToDeactivate[0].activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level7MachinesDefusedOpenTheGatesAndComplete() {
		UIController ui = Level(7);
		lv_7Designer d = Add<lv_7Designer>();
		d.gameObject.AddComponent<BoxCollider>();
		d._go_gate.AddComponent<Animator>();
		d._go_gate2.AddComponent<Animator>();
		// With 4 machines, two defusals change nothing. The third shows the particle and enables
		// the trigger.
		d._i_NoOfMAchines = 4;
		Host.Step();
		d.AddDiffusedMachines();
		d.AddDiffusedMachines();
		Assert.False(d._go_particle.activeSelf || d.GetComponent<BoxCollider>().enabled);
		d.AddDiffusedMachines();
		Assert.True(d._go_particle.activeSelf && d.GetComponent<BoxCollider>().enabled);
		Collider other = Make<BoxCollider>();
		d.SendMessage("OnTriggerEnter", other);
		Assert.False(d._go_gate.GetComponent<Animator>().GetBool("openGate"));
		// Only a collider on layer 11 opens both gates.
		other.gameObject.layer = 11;
		d.SendMessage("OnTriggerEnter", other);
		Assert.True(d._go_gate.GetComponent<Animator>().GetBool("openGate") && d._go_gate2.GetComponent<Animator>().GetBool("openGate"));
		Host.Run(2.1f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		// The fourth defusal brings up Mission Complete between 1.9 and 2.1 s later.
		d.AddDiffusedMachines();
		Host.Run(1.9f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level8TriggerHidesTheMarkerAndCountsAKill() {
		MapMarker m = Make<MapMarker>();
		GameObject t = new GameObject("trigger");
		t.transform.parent = m.transform;
		lv_8_trigger tr = t.AddComponent<lv_8_trigger>();
		OnEnemyDead e = t.AddComponent<OnEnemyDead>();
		// Empty lists, so the death only counts the kill.
		e.ObjectsToActivate = e.ObjectsToDeActivate = new GameObject[0];
		tr.SendMessage("OnTriggerEnter", Make<BoxCollider>());
		Assert.True(m.enabled);
		Collider p = Make<BoxCollider>();
		p.tag = "Player";
		tr.SendMessage("OnTriggerEnter", p);
		Host.Step();
		// The player's contact disables the parent's marker, destroys the trigger and adds one
		// kill.
		Assert.True(!m.enabled && t == null);
		Assert.Equal(1, LevelManager._i_noOfEnemiesKilled);
		Assert.Empty(Host.Errors);
	}
}
