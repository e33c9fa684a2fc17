/*
 * Opens Splash and expects one step to set the splash flag and log two ad requests, then MainMenu
 * to load between 2.8 and 3.1 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests : GameTest {
	[Fact]
	public void SplashAsksForItsAdsAndOpensTheMenuAfterItsDelay() {
		Open("Splash");
		Host.Step();
		Assert.True(SplashScreenManager._b_commingFromSplash);
		Assert.Contains("ConsoliAds: interstitial 0", Log.ToString());
		Assert.Contains("ConsoliAds: banner 8", Log.ToString());
		Host.Run(2.8f);
		Assert.Equal("Splash", SceneManager.GetActiveScene().name);
		Host.Run(0.3f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
