/*
 * Drives level 11 and its neighbours through the shared test host and checks each screen change by
 * the panels it leaves active, Time.timeScale, the minimap's y position and the gameplay music.
 * The objective-to-restart test expects restarting from level 11 to load level_10. The other two
 * tests show that opening gameplay plays the cut scene and puts the enemies into the chase state,
 * and that level 10's finish trigger moves play to level 11. The loader tests attach hand-built
 * background, text and image objects by reflection, then advance simulated time to check when each
 * loader shows progress and which scene it opens.
 */
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Level11Tests : GameTest {
	[Fact]
	public void Level11ObjectivePlaysPausesCompletesAndRestartsLevel10() {
		Level_11_CanvasManager c = Load<Level_11_CanvasManager>("level_11");
		SoundManager sound = Object.FindObjectOfType<SoundManager>();
		// At load the objective is up, time is frozen, and the minimap is parked at y 2000, off
		// screen; y 0 is its on-screen place.
		Assert.True(c._panel_Objective.activeSelf && Time.timeScale == 0 && c._panel_MiniMap.transform.position.y == 2000);
		c.OK_OBJ_HINT();
		Assert.True(c._panel_inGame.activeSelf && !c._panel_Objective.activeSelf && Time.timeScale == 1);
		Assert.True(c._panel_MiniMap.transform.position.y == 0 && sound._GamePlayBG.isPlaying);
		c.Pause_btn();
		Assert.True(c._panel_Pause.activeSelf && Time.timeScale == 0 && c._panel_MiniMap.transform.position.y == 2000 && !sound._GamePlayBG.isPlaying);
		c.Resume_btn();
		Assert.True(c._panel_inGame.activeSelf && !c._panel_Pause.activeSelf && Time.timeScale == 1 && sound._GamePlayBG.isPlaying);
		c.MissionComplete();
		Assert.True(c._panel_MissionComplete.activeSelf && !c._panel_inGame.activeSelf && Time.timeScale == 0);
		c.Restart_Btn();
		// The test expects a loading progress of 45% after 0.34 simulated seconds, with the
		// loading background shown; the scene has switched by 0.74 seconds.
		Host.Run(0.34f);
		Assert.True(c._imgBG.activeSelf && c.AsyncProgress.text == "45%");
		Host.Run(0.4f);
		Assert.Equal("level_10", Scene);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Level11GameplayRunsTheCutSceneAndWakesItsEnemies() {
		UIController ui = Load<UIController>("level_11");
		GameObject[] enemies = Object.FindObjectOfType<TheseSceneEnemies>()._go_TheseSceneEnemies;
		// Nulling the first slot checks that waking the enemies copes with an empty entry:
		// Host.Errors must stay empty, and the loop below starts at index 1 for that reason.
		enemies[0] = null;
		ui.OpenGamePlay();
		// The cut scene is shown while time runs at 1, but the in-game panel stays hidden behind
		// it.
		Assert.True(ui._CutScene.activeSelf && !ui._panel_inGame.activeSelf && Time.timeScale == 1);
		for (int i = 1; i < enemies.Length; i++)
			Assert.Equal(v_AIMotor.AIStates.Chase, enemies[i].GetComponent<v_AIController>().currentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FinishTriggerLoadsLevel11FromLevel10AndEndsTheSeasonThere() {
		Load<LevelManager>("level_10");
		Collider player = Make<BoxCollider>("player");
		player.tag = "Player";
		Level_10_FinishManager finish = Make<Level_10_FinishManager>();
		Host.Step();
		// A collider that is not tagged Player must leave the scene unchanged.
		finish.SendMessage("OnTriggerEnter", Make<BoxCollider>("stone"));
		Host.Step();
		Assert.Equal("level_10", Scene);
		finish.SendMessage("OnTriggerEnter", player);
		Host.Step();
		Assert.Equal("level_11", Scene);
		// The extra step lets level_11 finish loading before the next finish manager is made
		// inside it.
		Host.Step();
		finish = Make<Level_10_FinishManager>();
		Host.Step();
		player = Make<BoxCollider>("player");
		player.tag = "Player";
		// In level 11 the same trigger does not load another scene: it opens the mission-complete
		// panel and logs "Season finish".
		finish.SendMessage("OnTriggerEnter", player);
		Assert.True(Object.FindObjectOfType<Level_11_CanvasManager>()._panel_MissionComplete.activeSelf && Logged("Season finish"));
		Assert.Empty(Host.Errors);
	}
}

/// <summary>The cut scenes' loaders, on their own (the host builds no cut scene).</summary>
public class SceneLoaderTests : GameTest {

	/// <summary>
	/// Builds a loader of type T and uses reflection to give its public _imgBG, AsyncProgress and
	/// AsyncImage fields one inactive object that carries both the Text and the Image. Because the
	/// background starts inactive, a test can tell exactly when the loader turns it on.
	/// </summary>
	static T Loader<T>(string name) where T : MonoBehaviour {
		T c = Make<T>(name);
		GameObject bg = new GameObject("bg");
		bg.SetActive(false);
		typeof(T).GetField("_imgBG").SetValue(c, bg);
		typeof(T).GetField("AsyncProgress").SetValue(c, bg.AddComponent<Text>());
		typeof(T).GetField("AsyncImage").SetValue(c, bg.AddComponent<Image>());
		return c;
	}

	[Fact]
	public void CutScenesLoadTheirLevelsWithProgressOnTime() {
		CutSceneToLevel_1 p2 = Loader<CutSceneToLevel_1>("p2");
		Loader<CutSceneToLevel_1>("p1");
		// The background is still hidden at 1.5 s but shown by 1.84 s with "45%" and a fill above
		// 0.4; level_1 is loaded within one more second.
		Host.Run(1.5f);
		Assert.False(p2._imgBG.activeSelf);
		Host.Run(0.34f);
		Assert.True(p2._imgBG.activeSelf && p2.AsyncProgress.text == "45%" && p2.AsyncImage.fillAmount > 0.4f);
		Host.Run(1);
		Assert.Equal("level_1", Scene);
		// A loader named skipBtn stays idle until openLvSeven is called; the one named cut turns
		// its background on by itself, one step after half a second.
		cutSceneToLevel_7 skip = Loader<cutSceneToLevel_7>("skipBtn");
		Host.Run(1);
		Assert.False(skip._imgBG.activeSelf);
		skip.openLvSeven();
		Host.Run(1);
		Assert.Equal("level_7", Scene);
		cutSceneToLevel_7 cut = Loader<cutSceneToLevel_7>("cut");
		Host.Run(0.5f);
		Assert.False(cut._imgBG.activeSelf);
		Host.Step();
		Assert.True(cut._imgBG.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LinkerLoadsItsSceneAfterItsTimeOrOnlyLogsAndTimeComesBack() {
		// A linker with no scene name only logs "Enter The Scene name" after its 1 s and leaves
		// Scene empty, while the one with 2 s and level_9 loads that scene.
		SceneLinker empty = Make<SceneLinker>();
		empty._f_time = 1;
		SceneLinker linker = Make<SceneLinker>();
		linker._f_time = 2;
		linker._SceneName = "level_9";
		Host.Run(1.1f);
		Assert.Contains("Enter The Scene name", Log.ToString());
		Assert.Equal("", Scene);
		Host.Run(1);
		Assert.Equal("level_9", Scene);
		Make<kalayBadal>().Level_One();
		// TimescaleClass is made while time is frozen, to show that it puts Time.timeScale back to
		// 1 within one step.
		Time.timeScale = 0;
		Make<TimescaleClass>();
		Host.Step();
		Assert.True(Scene == "level_1" && Time.timeScale == 1);
	}
}
