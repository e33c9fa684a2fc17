/*
 * Tests single scripted set pieces built directly, with no level around them: the bank lock and
 * the briefcase blast react to trigger entries, the server machine removes a particle, and the
 * truck and the lock pick run inside a level loaded through Play.Level. Checks cover which
 * collider names or tags count, which objects each step turns on, and the delays, read against
 * simulated time, before objects are destroyed or panels appear.
 */
using UnityEngine;
using Xunit;

public class SetPieceTests : GameTest {
	[Fact]
	public void PlayerOpensTheBankLock() {
		BankLock l = Make<BankLock>();
		l._animator = l.gameObject.AddComponent<Animator>();
		// A collider named Enemy that is not tagged Player must not open the lock.
		l.SendMessage("OnTriggerEnter", Make<BoxCollider>("Enemy"));
		Assert.False(l._animator.GetBool("OpenLock"));
		Collider p = Make<BoxCollider>();
		p.tag = "Player";
		l.SendMessage("OnTriggerEnter", p);
		Assert.True(l._animator.GetBool("OpenLock"));
	}

	[Fact]
	public void BriefcaseAtTheFenceLeadsToTheBlast() {
		BriefcaseDectector b = Make<BriefcaseDectector>();
		GameObject[] o = new GameObject[6];
		for (int i = 0; i < 6; i++) { o[i] = new GameObject("go"); o[i].SetActive(false); }
		b._hintBar_BlastTheBombHint = o[0]; b._go_BlastButton = o[1]; b._go_Explosions = o[2];
		b._go_direction = o[3]; b._go_fireButton = o[4]; b._go_briefCase = o[5];
		Rigidbody fence = Make<Rigidbody>();
		fence.isKinematic = true;
		b.Fences = new[] { fence.gameObject };
		FenceAreaDetector f = Make<FenceAreaDetector>();
		Host.Step();
		// Only a collider named briefcaseDetect brings up the blast hint; one named just briefcase
		// does not.
		f.SendMessage("OnTriggerEnter", Make<BoxCollider>("briefcase"));
		Assert.False(o[0].activeSelf);
		f.SendMessage("OnTriggerEnter", Make<BoxCollider>("briefcaseDetect"));
		Assert.True(o[0].activeSelf);
		b.OpenBlastBombButton();
		Assert.True(o[1].activeSelf);
		// Firing shows the explosions and direction and makes the fences non-kinematic so physics
		// can move them.
		b.Fire_Blast();
		Assert.True(o[2].activeSelf && o[3].activeSelf && !fence.isKinematic);
		Host.Run(1.9f);
		// The fire button and briefcase still exist at 1.9 s and are destroyed by 2.1 s.
		Assert.True(o[4] && o[5]);
		Host.Run(0.2f);
		Assert.False(o[4] || o[5]);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ServerMachineParticleGoesAndItsMarkerHides() {
		MapMarker m = Make<MapMarker>("particle");
		// The marker is disabled and its object hidden at once, then destroyed one step later.
		Make<ServerMachine>().DeactivatingActivatingParticle(m.gameObject);
		Assert.False(m.gameObject.activeSelf || m.enabled);
		Host.Step();
		Assert.True(m.gameObject == null);
	}

	[Fact]
	public void TruckLoadsTheCarStartsTheCutSceneAndCompletesTheMission() {
		VehicleCustomController c;
		UIController ui = Play.Level("level_9", out c);
		TransportTruck t = Make<TransportTruck>();
		t._cutScene = new GameObject("go");
		t._cutScene.SetActive(false);
		t.parentOb = new GameObject("go");
		t.childOb = c.gameObject;
		// The car is scaled to 2 so that the test can see the truck reset its local scale to 1
		// when it takes the car.
		c.transform.localScale = new Vector3(2, 2, 2);
		c.GetComponent<Rigidbody>().isKinematic = false;
		Host.Step();
		t.SendMessage("OnTriggerEnter", c.GetComponent<Collider>());
		Assert.True(c.transform.parent == t.parentOb.transform && c.transform.localScale == new Vector3(1, 1, 1));
		// Loading turns off the car controller, its input and audio, makes the car kinematic and
		// starts the cut scene; the mission completes between 4.9 s and 5.1 s.
		Assert.False(c.enabled || c.GetComponent<EVP.VehicleStandardInput>().enabled || c.GetComponent<EVP.VehicleAudio>().enabled);
		Assert.True(c.GetComponent<Rigidbody>().isKinematic && t._cutScene.activeSelf);
		Host.Run(4.9f);
		Assert.False(ui._panel_MissionComplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionComplete.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LockPickOpensAfterTheFadeAndShowsMovesLeft() {
		UIController ui = Play.Level("level_8", out _);
		LHToolkit.LHContainer h = Make<LHToolkit.LHContainer>();
		h.puzzle = new GameObject("go");
		h.puzzle.SetActive(false);
		LocPicActivation l = Make<LocPicActivation>();
		GameObject hint = l._go_hintBarLOcPic = new GameObject("go");
		l._t_movesLefts = Make<UnityEngine.UI.Text>();
		Host.Step();
		Assert.False(hint.activeSelf);
		l.ActivateLocPic();
		Host.Run(1.9f);
		// At 1.9 s the fade image is nearly opaque and the puzzle and hint are still hidden; by
		// 2.1 s both are shown and the in-game panel is hidden.
		Assert.True(Object.FindObjectOfType<Fade_>().GetComponent<UnityEngine.UI.Image>().canvasRenderer.GetAlpha() > 0.9f);
		Assert.False(h.puzzle.activeSelf || hint.activeSelf);
		Host.Run(0.2f);
		Assert.True(h.puzzle.activeSelf && hint.activeSelf && !ui._panel_inGame.activeSelf);
		l.ShowLeftMoves(3);
		// The moves text is "Moves Left : " followed by the number given.
		Assert.Equal("Moves Left : 3", l._t_movesLefts.text);
		l.RemoveUIOnReturningToWinOrLose();
		Assert.False(hint.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
