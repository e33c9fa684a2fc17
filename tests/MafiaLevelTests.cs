/*
 * Checks the mafia-chapter level scripts, built with the Add helper from LevelTests, so their
 * empty GameObject fields are fresh children, with hint and cut scene fields hidden. Most tests
 * advance simulated time and check the delayed steps: the first hint after about 1 s, enemies or
 * cut scenes after about 2 or 3 s, and mission complete after 2 s, or 6 s in level 9. Companions
 * get an AICharacterControl so the tests can read which transform each companion is told to
 * follow.
 */
using Invector;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;
using static LevelTests;

public class MafiaLevelTests : GameTest {
	[Fact]
	public void EachMafiaLevelSetsItsHudAndOpensItsHintAfterASecond() {
		foreach (System.Type t in new[] { typeof(lv_2_mafia), typeof(lv_3_mafia), typeof(lv_4_mafia), typeof(lv_5_mafia),
			typeof(lv_6_mafia), typeof(lv_7_mafia), typeof(lv_8_mafia), typeof(lv_9_mafia), typeof(lv_10_mafia) }) {
			Host.Reset();
			MonoBehaviour m = (MonoBehaviour)Add(t);
			// Add leaves array fields null, so lv_3_mafia is given an empty enemy list before it
			// starts.
			if (m is lv_3_mafia m3) m3.enemies = new GameObject[0];
			GameObject F(string name) => (GameObject)t.GetField(name).GetValue(m);
			Host.Step();
			// Not every level declares _Fire, so its field is read only when GetField finds it.
			Assert.False(F("_Stealth").activeSelf || F("_EquiptRight").activeSelf || (t.GetField("_Fire") != null && F("_Fire").activeSelf));
			Assert.True(F("_RunWalk").activeSelf, t.Name);
			Host.Run(0.9f);
			// The first hint field is spelled _hintbar_0 in some types and _hintBar_0 in others,
			// so both spellings are tried.
			Assert.False(F(t.GetField("_hintbar_0") != null ? "_hintbar_0" : "_hintBar_0").activeSelf);
			Host.Run(0.2f);
			Assert.True(F(t.GetField("_hintbar_0") != null ? "_hintbar_0" : "_hintBar_0").activeSelf, t.Name);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void MafiaLevel1OpensTheGateSendsTheCompanionAndBringsTheMafia() {
		UIController ui = Level(1);
		lv_1_jungle j = Add<lv_1_jungle>();
		j._companion.AddComponent<AICharacterControl>();
		j._wearHouseGate.AddComponent<Animator>();
		j._opositeMafia = new[] { new GameObject("mafia") };
		j._opositeMafia[0].SetActive(false);
		j._draggHerePanel.SetActive(false);
		TriggerSysForLocalObjects gate = Make<TriggerSysForLocalObjects>("wearHouseGate");
		gate.Tag = "Player";
		// Empty activate and deactivate lists leave opening the gate animator as the trigger's
		// only visible effect.
		gate.ObjectsToActivate = gate.ObjectsToDeactivate = new GameObject[0];
		Host.Step();
		// Level 1 hides the UI's custom stealth button and shows the script's own attack, stealth
		// and equip buttons.
		Assert.False(ui._go_CustomStealth.activeSelf);
		Assert.True(j._attack.activeSelf && j._Stealth.activeSelf && j._EquiptRight.activeSelf);
		Host.Run(1);
		Assert.True(j._hintbar_0.activeSelf);
		Collider p = Make<BoxCollider>();
		p.tag = "Player";
		gate.SendMessage("OnTriggerEnter", p);
		Assert.True(j._wearHouseGate.GetComponent<Animator>().GetBool("openWearHouseGatw"));
		j.openDraggHint();
		Assert.True(j._draggHerePanel.activeSelf);
		// The drag panel is destroyed by 1.9 s; the opposing mafia, called at the same time,
		// appear between 1.9 s and 2.1 s.
		j.DestroyGraggPanel();
		j.AssignDirection();
		// AssignDirection points the companion's AI target at the player's transform.
		Assert.Same(j._Player.transform, j._companion.GetComponent<AICharacterControl>().target);
		j.ActivateOppositeMafia();
		Host.Run(1.9f);
		Assert.True(j._draggHerePanel == null);
		Assert.False(j._opositeMafia[0].activeSelf);
		Host.Run(0.2f);
		Assert.True(j._opositeMafia[0].activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MafiaLevels3To5HandleTheirEnemiesCompanionAndCutScene() {
		lv_3_mafia m3 = Add<lv_3_mafia>();
		m3.enemies = new[] { Make<v_AIController>().gameObject };
		lv_4_mafia m4 = Add<lv_4_mafia>();
		lv_5_mafia m5 = Add<lv_5_mafia>();
		m5._companion.AddComponent<AICharacterControl>();
		Host.Step();
		v_AIController e = m3.enemies[0].GetComponent<v_AIController>();
		// Enemies stay non-aggressive until UnhidingOrignalPlayers turns aggression on.
		Assert.False(e.agressive);
		m3.UnhidingOrignalPlayers();
		Assert.True(e.agressive);
		m3.DesrtoyCutScene();
		m4.YouKilledAWrongOne();
		Assert.True(m4._hintBarWrongOne.activeSelf);
		m5.AssignDirection();
		Assert.Same(m5._Player.transform, m5._companion.GetComponent<AICharacterControl>().target);
		// By 2.9 s the level 3 cut scene is destroyed, and level 5's cut scene and second hint
		// appear by 3.1 s.
		Host.Run(2.9f);
		Assert.True(m3._cutScene == null);
		Assert.False(m5._CutScene.activeSelf);
		Host.Run(0.2f);
		Assert.True(m5._CutScene.activeSelf && m5._hintbar_1.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MafiaLevels7_8And10CompleteTwoSecondsAfterTheirCall() {
		foreach (int n in new[] { 7, 8, 10 }) {
			Host.Reset();
			UIController ui = Level(n);
			// Level 7 completes through MissionCompletelate and levels 8 and 10 through
			// MissionComplete; each shows the panel between 1.9 s and 2.1 s.
			if (n == 7) Add<lv_7_mafia>().MissionCompletelate();
			if (n == 8) Add<lv_8_mafia>().MissionComplete();
			if (n == 10) Add<lv_10_mafia>().MissionComplete();
			Host.Run(1.9f);
			Assert.False(ui._panel_MissionComplete.activeSelf);
			Host.Run(0.2f);
			Assert.True(ui._panel_MissionComplete.activeSelf, "level " + n);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void MafiaLevel9TalksSendCompanionsAndThePlanWins() {
		UIController ui = Level(9);
		lv_9_mafia m = Add<lv_9_mafia>();
		GameObject[] c = { m._companion, m._companion_1, m._companion_2 };
		foreach (GameObject g in c) g.AddComponent<AICharacterControl>();
		Transform T(int i) => c[i].GetComponent<AICharacterControl>().target;
		Host.Step();
		Assert.False(m._go_trigger_1.activeSelf || m._go_player_1.activeSelf || m._go_trigger_2.activeSelf || m._go_player_2.activeSelf);
		m.TalkOneFinish();
		// Each talk shows its trigger and player and sends one more companion to the player,
		// leaving the next companion without a target.
		Assert.True(m._go_trigger_1.activeSelf && m._go_player_1.activeSelf && T(0) == m._Player.transform && T(1) == null);
		m.TalkTwoFinish();
		Assert.True(m._go_trigger_2.activeSelf && m._go_player_2.activeSelf && T(1) == m._Player.transform && T(2) == null);
		m.MakeAPlan();
		Assert.True(T(2) == m._Player.transform);
		// The plan hint appears by 2.1 s and the mission completes 4 s after that.
		Host.Run(1.9f);
		Assert.False(m._hintbar_Plan.activeSelf);
		Host.Run(0.2f);
		Assert.True(m._hintbar_Plan.activeSelf);
		Host.Run(3.8f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
