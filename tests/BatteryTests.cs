/*
 * Checks the battery, whose charge is saved under Charging.ChargingKey and falls one unit per
 * second of play. The charge drives the HUD fill and labels, offers a video when low and fails the
 * mission at zero. Watching the video, holding a key or standing at the charger raises it again.
 */
using UnityEngine;
using Xunit;

public class BatteryTests : GameTest {
	static float Saved { get { return PlayerPrefs.GetFloat(Charging.ChargingKey); } }

	[Fact]
	public void BatteryDrainsOffersTheVideoOnceWhenLowAndFailsTheMissionAtZero() {
		UIController ui = Level(2);
		Assert.Equal(100, Saved);
		Host.Run(1);
		Assert.True(Saved == 99 && ui._t_battryFull.enabled);
		// The fill is charge over 100, so 99 reads 0.99.
		Assert.Equal(0.99f, ui._imgCharging.fillAmount, 3);
		Host.Run(2);
		Assert.False(ui._t_battryFull.enabled || ui._t_batteryLow.enabled || ui._panel_watchVideo.activeSelf);
		PlayerPrefs.SetFloat(Charging.ChargingKey, 20);
		ui = Level(2);
		// Starting from 20, 15 s leaves 15, which is low enough for the low label and the video
		// panel.
		Host.Run(15);
		Assert.True(Saved == 15 && ui._t_batteryLow.enabled && ui._panel_watchVideo.activeSelf);
		ui.WatchVideoSkip();
		Host.Run(1);
		Assert.False(ui._panel_watchVideo.activeSelf);
		Assert.True(ui._t_batteryLow.enabled);
		// After the skip, 1 s plus 14 s take 15 down to 0. The mission fails, time stops and
		// interstitial 5 is logged, but the video panel does not come back.
		Host.Run(14);
		Assert.True(ui._panel_MissionFail.activeSelf && Time.timeScale == 0 && Logged("interstitial 5"));
		Assert.False(ui._panel_watchVideo.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WatchedVideoKeyAndChargerRefillTheBattery() {
		PlayerPrefs.SetFloat(Charging.ChargingKey, 40);
		UIController ui = Level(5);
		Host.Run(1);
		Assert.Equal(39, Saved);
		Host.Run(24);
		Assert.True(ui._panel_watchVideo.activeSelf);
		ui.WatchVideo();
		Assert.True(Saved == 100 && !ui._panel_watchVideo.activeSelf);
		Host.Run(1);
		Assert.True(ui._t_battryFull.enabled && !ui._t_batteryLow.enabled && Saved == 99);
		Host.SetKey(KeyCode.M, true);
		Host.Step();
		Host.Step();
		// Two frames with M held raise the charge by 1/6.
		Assert.Equal(99 + 1 / 6f, Saved, 3);
		Host.SetKey(KeyCode.M, false);
		Host.Step();
		float held = Saved;
		Charging charger = Object.FindObjectOfType<Charging>();
		Collider player = Make<BoxCollider>("player");
		player.tag = "Player";
		Collider other = Make<BoxCollider>("other");
		// A collider not tagged Player leaves the charge where it was.
		charger.SendMessage("OnTriggerStay", other);
		Host.Step();
		Assert.Equal(held, Saved);
		charger.SendMessage("OnTriggerStay", player);
		Host.Step();
		Assert.True(Saved > held);
		Host.SetKey(KeyCode.L, true);
		Host.Step();
		Assert.Equal(100, Saved);
		Assert.Empty(Host.Errors);
	}
}
