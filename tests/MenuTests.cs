/*
 * Covers the main menu, the sound manager and the saved progress store. The menu tests follow a
 * path from the splash screen through the loading panel and the level screen to a level load with
 * progress, then check the rate, more-apps and privacy buttons by the URLs they log, along with
 * back, highest-level play and exit. The sound test toggles each track and checks that the manager
 * instance outlives a scene load, and the store test reads the default counts and the saved ones.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void MenuFromTheSplashShowsLoadingThenMenuAndOpensALevelWithProgress() {
		playerUtilityStore.SetUnlockedLevelNo(3);
		// The splash flag makes the menu open on a 3 s loading panel before the main panel.
		SplashScreenManager._b_commingFromSplash = true;
		MainMenuRobot m = Load<MainMenuRobot>("MainMenu");
		SoundManager sound = Object.FindObjectOfType<SoundManager>();
		Assert.True(m._go_panel_loading.activeSelf && !m._go_panel_MainMenu.activeSelf && sound._mainMenuBG.isPlaying);
		// The level buttons match FirstOf10 for the 3 unlocked levels.
		Assert.Equal(FirstOf10(3), Unlocked(m._go_levelsButton));
		Host.Run(3);
		Assert.True(m._go_panel_MainMenu.activeSelf && !m._go_panel_loading.activeSelf);
		m.Play();
		// Play shows the loading panel and an interstitial, and the level screen follows between
		// 4.9 s and 5.1 s.
		Assert.True(m._go_panel_loading.activeSelf && Logged("interstitial 1"));
		Host.Run(4.9f);
		Assert.False(m._go_panel_levelScreen.activeSelf);
		Host.Run(0.2f);
		Assert.True(m._go_panel_levelScreen.activeSelf);
		m.open_level_3();
		Assert.True(Logged("interstitial 2") && Logged("hide banner") && !sound._mainMenuBG.isPlaying && m._imgBG.activeSelf);
		// After 0.34 s the text reads "45%" and the fill is 0.45; the level is loaded by 0.74 s.
		Host.Run(0.34f);
		Assert.Equal("45%", m.AsyncProgress.text);
		Assert.Equal(0.45f, m.AsyncImage.fillAmount, 3);
		Host.Run(0.4f);
		Assert.Equal("level_3", Scene);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MenuButtonsOpenTheHighestLevelAddressesTheMenuAndQuit() {
		MainMenuRobot m = Load<MainMenuRobot>("MainMenu");
		Assert.True(m._go_panel_MainMenu.activeSelf && !m._go_panel_loading.activeSelf);
		Assert.Equal(FirstOf10(1), Unlocked(m._go_levelsButton));
		m.RateUs();
		m.MoreApps();
		m.PrivacyPolicy();
		Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=") && Logged("OpenURL https://play.google.com/store/apps/developer?id=")
			&& Logged("OpenURL http://www.studio.example/privacy.html"));
		// Back reloads MainMenu, so the old menu object compares equal to null and a fresh one is
		// looked up.
		m.backbutton();
		Host.Step();
		Assert.True(m == null && Scene == "MainMenu");
		m = Object.FindObjectOfType<MainMenuRobot>();
		Host.Step();
		playerUtilityStore.SetUnlockedLevelNo(4);
		// Play_fromLevelScreen opens the highest unlocked level, here 4.
		m.Play_fromLevelScreen();
		Host.Run(1);
		Assert.Equal("level_4", Scene);
		Load<MainMenuRobot>("MainMenu").Exit();
		Assert.True(Host.QuitRequested);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundTracksPlayStopPauseResumeAndSurviveALoad() {
		SoundManager s = Load<SoundManager>("MainMenu");
		// The gameplay track is set to half volume.
		Assert.Equal(0.5f, s._GamePlayBG.volume);
		s.S_PlayGamePlayBG();
		s.S_PauedIngameMusic();
		Assert.False(s._GamePlayBG.isPlaying);
		s.S_UnPauedIngameMusic();
		Assert.True(s._GamePlayBG.isPlaying);
		s.S_StopGamePlayBG();
		s.S_PlayLazerAlarm();
		s.S_Fire_Pistol();
		s.S_Engine_Start();
		Assert.True(!s._GamePlayBG.isPlaying && s._LazerAlarm.isPlaying && s._PistolFire.isPlaying && s._engineStart.isPlaying);
		s.S_StopLazerAlarm();
		s.S_StopMainMenuBG();
		Assert.False(s._LazerAlarm.isPlaying || s._mainMenuBG.isPlaying);
		Load<SoundManager>("level_2");
		// After level_2 loads, the instance found is the original manager.
		Assert.Same(s, Object.FindObjectOfType<SoundManager>());
	}

	[Fact]
	public void ProgressStoreDefaultsAndSavesEachCount() {
		Assert.Equal(1, playerUtilityStore.GetUnlockedLevelNo());
		Assert.Equal(0, playerUtilityStore.GetNoOfAnimalsYouHave());
		Assert.Equal(0, playerUtilityStore.GetTotalNoOfTreesYouHave());
		// The unlocked-level key is already saved before any setter runs.
		Assert.True(PlayerPrefs.HasKey(ConstantsCustom.UNLOCKEDLEVELSNO));
		playerUtilityStore.SetUnlockedLevelNo(6);
		playerUtilityStore.SetNoOfAnimalsYouHave(2);
		playerUtilityStore.SetTotalNoOfTreesYouHave(5);
		Assert.Equal(new[] { 6, 2, 5 }, new[] { playerUtilityStore.GetUnlockedLevelNo(), playerUtilityStore.GetNoOfAnimalsYouHave(), playerUtilityStore.GetTotalNoOfTreesYouHave() });
	}
}
