/*
 * Exercises the in-level HUD controller: the objective panel shown at start with time frozen, then
 * gameplay, pause, resume and restart, the level-selection screen, mission fail and mission
 * complete, the HUD toggles and the health bar. Each check reads panel activity, Time.timeScale,
 * parked y positions (2000 off screen, 0 on screen), canvas sorting order and the ad calls logged
 * as "interstitial n" or "hide banner". Saved progress goes through playerUtilityStore, and the
 * mission-complete test resets it between scenes to test the unlock rule.
 */
using Invector;
using UnityEngine;
using Xunit;

public class LevelHudTests : GameTest {
	[Fact]
	public void LevelStartsOnItsObjectiveThenPlaysPausesResumesAndRestarts() {
		UIController ui = Load<UIController>("level_3");
		Assert.True(ui._panel_Objective.activeSelf && !ui._panel_inGame.activeSelf && Time.timeScale == 0);
		// The objective text is chosen by level number; level 10's text is checked in the next
		// test.
		Assert.Equal("Be quick, find the\nright place to climb\nthe altitude", ui._T_ObjectiveText.text);
		Assert.Equal(2000, ui._panel_MiniMap.transform.position.y);
		ui.OpenGamePlay();
		SoundManager sound = Object.FindObjectOfType<SoundManager>();
		Assert.True(ui._panel_inGame.activeSelf && !ui._panel_Objective.activeSelf && Time.timeScale == 1 && sound._GamePlayBG.isPlaying);
		Assert.Equal(0, ui._panel_healthbar.transform.position.y);
		ui.Pause_btn();
		// Pausing hides the timer, logs interstitial 3 and drops the hint bars' canvas to sorting
		// order -1; resuming restores order 1.
		Assert.True(ui._panel_Pause.activeSelf && !ui._Timmer.activeSelf && Time.timeScale == 0 && Logged("interstitial 3"));
		Assert.Equal(-1, ui._panel_HintBars.GetComponent<Canvas>().sortingOrder);
		ui.Resume_btn();
		Assert.True(!ui._panel_Pause.activeSelf && ui._Timmer.activeSelf && Time.timeScale == 1);
		Assert.Equal(1, ui._panel_HintBars.GetComponent<Canvas>().sortingOrder);
		ui.Restart_Btn();
		Host.Run(1);
		// Restart reloads the scene, so the old controller compares equal to null under Unity's
		// destroyed-object rule, and the new LevelManager reports level 3.
		Assert.True(ui == null && Object.FindObjectOfType<LevelManager>()._i_LevelNo == 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelScreenOpensLevelsTheHighestLevelAndTheMenu() {
		UIController ui = Load<UIController>("level_10");
		Assert.Equal("Release all hostages\nfrom tribes", ui._T_ObjectiveText.text);
		ui.Open_LevelSecection_Panel();
		Assert.True(ui._panel_LevelScreen.activeSelf && Logged("interstitial 1"));
		ui.open_level_5();
		Assert.True(Logged("interstitial 2") && Logged("hide banner") && ui._imgBG.activeSelf);
		Host.Run(1);
		Assert.Equal("level_5", Scene);
		// With the unlocked count set to 2, Play_fromLevelScreen opens level_2, the highest
		// unlocked level.
		playerUtilityStore.SetUnlockedLevelNo(2);
		Object.FindObjectOfType<UIController>().Play_fromLevelScreen();
		Host.Run(1);
		Assert.Equal("level_2", Scene);
		Object.FindObjectOfType<UIController>().Open_mainMenu();
		Host.Step();
		Assert.Equal("MainMenu", Scene);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MissionEndsFreezeTimeAndCompleteUnlocksTheNextLevelOnly() {
		UIController ui = Load<UIController>("level_3");
		ui.OpenGamePlay();
		ui.MissionFail();
		Assert.True(ui._panel_MissionFail.activeSelf && Time.timeScale == 0 && Logged("interstitial 5"));
		ui.OpenGamePlay();
		// The complete panel is still hidden at 2.9 s and shown by 3.1 s; finishing level 3 with 3
		// unlocked raises the count to 4 and the level buttons then match FirstOf10(4).
		ui.TimeAndMissionComplete(1);
		Host.Run(2.9f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf && !ui._panel_MissionFail.activeSelf && Time.timeScale == 0 && Logged("interstitial 4"));
		Assert.Equal(4, playerUtilityStore.GetUnlockedLevelNo());
		Assert.Equal(FirstOf10(4), Unlocked(ui._go_levelsButton));
		Assert.Null(Object.FindObjectOfType<Fade_>());
		// The count moves only when the finished level matched it. Finishing level 3 or level 10
		// with 7 unlocked, or level 11 with 10 unlocked, leaves the count unchanged.
		playerUtilityStore.SetUnlockedLevelNo(7);
		Load<UIController>("level_3").MissionComplete();
		Load<UIController>("level_10").MissionComplete();
		Assert.Equal(7, playerUtilityStore.GetUnlockedLevelNo());
		playerUtilityStore.SetUnlockedLevelNo(10);
		Load<UIController>("level_11").MissionComplete();
		Assert.Equal(10, playerUtilityStore.GetUnlockedLevelNo());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HudSwitchesMoveTheMapToggleStatesAndRestoreTheControls() {
		UIController ui = Load<UIController>("level_4");
		ui.OpenGamePlay();
		// Each call flips the minimap between y 2000 and y 0.
		ui.ChangeMiniMapPosition();
		Assert.Equal(2000, ui._panel_MiniMap.transform.position.y);
		ui.ChangeMiniMapPosition();
		Assert.Equal(0, ui._panel_MiniMap.transform.position.y);
		ui.SneakAlert();
		Assert.True(ui.Sneak.activeSelf);
		// IsCrouch is static, so it carries over between controllers until something resets it.
		ui.ISCrouchState();
		Assert.True(UIController.IsCrouch && !ui.Sneak.activeSelf);
		ui.IsRunningState();
		Assert.Same(ui._img_running, ui._Btn_RunORWalk.GetComponent<UnityEngine.UI.Image>().sprite);
		ui.IsRunningState();
		Assert.Same(ui._img_walking, ui._Btn_RunORWalk.GetComponent<UnityEngine.UI.Image>().sprite);
		ui._panel_canvasJeep.SetActive(true);
		// When the jeep canvas was active, closing the hint bars brings back that canvas and not
		// the on-foot mobile controls; _b_PlayerMotion is false only while the bars are open.
		ui.HintBarPanel_Activating();
		Assert.True(ui._panel_HintBars.activeSelf && !ui._panel_canvasJeep.activeSelf && !UIController._b_PlayerMotion);
		ui.HintBarPanel_DeActivating();
		Assert.True(ui._panel_canvasJeep.activeSelf && !ui._panel_mobileContros.activeSelf && UIController._b_PlayerMotion);
		ui._panel_canvasJeep.SetActive(false);
		// Without the jeep canvas, the same open and close brings back the mobile controls, the
		// CF2 panel and the health bar.
		ui.HintBarPanel_Activating();
		ui.HintBarPanel_DeActivating();
		Assert.True(!ui._panel_canvasJeep.activeSelf && ui._panel_mobileContros.activeSelf && ui._panel_CF2.activeSelf && ui._panel_healthbar.activeSelf);
		ui.LocPicActivation();
		Assert.True(!ui._panel_inGame.activeSelf && ui._panel_MiniMap.transform.position.y == 2000);
		ui.LocPicActivationReturn();
		Assert.True(ui._panel_inGame.activeSelf && ui._panel_MiniMap.transform.position.y == 0);
		ui.HintBarAppear();
		Assert.True(!ui._panel_inGame.activeSelf && ui._panel_HintBars.activeSelf && ui._panel_MiniMap.transform.position.y == 2000);
		ui.HintBarClosed();
		Assert.True(ui._panel_inGame.activeSelf && ui._panel_MiniMap.transform.position.y == 0);
		ui.SneakAlertOff();
		// After__CutScene destroys the cut scene one step later, hides the in-game panel and the
		// sneak alert, and leaves the minimap at y 0.
		ui.After__CutScene();
		Host.Step();
		Assert.True(ui._CutScene == null && !ui._panel_inGame.activeSelf && !ui.Sneak.activeSelf && ui._panel_MiniMap.transform.position.y == 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HealthBarFollowsTheMotorAndFailsTwoSecondsAfterZero() {
		UIController ui = Load<UIController>("level_6");
		ui.OpenGamePlay();
		vThirdPersonMotor motor = Make<vThirdPersonMotor>();
		// 65 damage leaves a fill of 0.35, and 35 more empties the bar; the two calls use
		// different damage methods, and both feed the same bar.
		motor.DecreaseHealthPelnetix(65);
		Assert.Equal(0.35f, ui._img_Health.fillAmount, 3);
		motor.TakeDamageFromAnimal(35);
		Assert.Equal(0, ui._img_Health.fillAmount);
		// Reaching zero health fails the mission only after 2 s: the panel is still hidden at 1.9
		// s and shown by 2.1 s.
		Host.Run(1.9f);
		Assert.False(ui._panel_MissionFail.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionFail.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
