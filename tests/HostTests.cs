using System;
using UnityEngine;
using Xunit;

public class HostTests : GameTest {
	[Fact]
	public void TheStartCommandPlaysFromTheSplashToLevelOnesHintBarAndExitEndsIt() {
		Program.Start();
		string[] steps = { "wait 4", "wait 4", "press Play", "wait 6", "press open_level_1", "wait 1", "press OpenGamePlay",
			"press Hint_1_read", "wait 2.9", "wait 0.2", "press Open_mainMenu", "wait 1" };
		foreach (string step in steps) Assert.True(Program.Command(step));
		// What each command printed, in order: the splash's ads, the menu after its loading panel, the
		// level screen, level 1's progress and objective, the HUD, the hint bar three seconds later.
		string[] shown = Log.ToString().Split("\n> ");
		string[][] expect = {
			new[] { "ConsoliAds: interstitial 0", "[MainMenu] showing: _go_panel_loading" },
			new[] { "[MainMenu] showing: _go_panel_MainMenu" }, new[] { "showing: _go_panel_loading" },
			new[] { "[MainMenu] showing: _go_panel_levelScreen" }, new[] { "ConsoliAds: interstitial 2" },
			new[] { "| \"25%\"", "[level_1] showing: _panel_Objective", "| \"Your plane is going to crashed" },
			new[] { "[level_1] showing: _panel_inGame" }, new[] { "showing: _panel_inGame" } };
		for (int i = 0; i < expect.Length; i++)
			foreach (string s in expect[i]) Assert.Contains(s, shown[i + 1]);
		Assert.DoesNotContain("_hintbar_0", shown[9]);
		Assert.Contains("_panel_mobileContros, _hintbar_0", shown[10]);
		Assert.Contains("[MainMenu] showing: _go_panel_MainMenu", shown[12]);
		Assert.False(Program.Command("press Exit"));
		Assert.True(Host.QuitRequested);
		Assert.Empty(Host.Errors);
	}
}
