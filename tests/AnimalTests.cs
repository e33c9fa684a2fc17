/*
 * Drives the animal scripts with contacts and frame steps, then checks their clips, waypoint loop,
 * health and the damage they deal to the player. Each animal is built on a bare object that gets a
 * NavMeshAgent and an Animation before the script itself. Contacts go through FightTest's Touch,
 * and time moves on with Host.Step or Host.Run. The tree test loads level 7, then resets the host
 * and loads level 4, so each level script sees only its own trees.
 */
using Invector;
using UnityEngine;
using Xunit;

public class AnimalTests : FightTest {
	/// <summary>
	/// Agent speed 10 gives a nonzero start, so when a dead animal's speed reads 0 the script
	/// itself must have changed it.
	/// </summary>
	static T Animal<T>(string name, float x = 0) where T : Component {
		GameObject g = Go(name, null, x);
		g.AddComponent<NavMeshAgent>().speed = 10;
		g.AddComponent<Animation>();
		return g.AddComponent<T>();
	}

	[Fact]
	public void AnimalFleesLoopingAndDiesOfFiveHits() {
		GameObject p = Player();
		AnimalWalkingRuning deer = Animal<AnimalWalkingRuning>("deer"), doe = Animal<AnimalWalkingRuning>("doe", 50);
		// Both animals share three waypoints at (0,5), (5,5) and (5,0).
		deer.target = doe.target = new[] { Go("a", null, 0, 5).transform, Go("b", null, 5, 5).transform, Go("c", null, 5).transform };
		GameObject detector = Go("detector", deer.gameObject);
		detector.AddComponent<EnemyDectecter>();
		Host.Step();
		Touch(detector, "OnTriggerEnter", p);
		Assert.True(deer.GetComponent<Animation>().IsPlaying("hop"));
		string seq = "0";
		// Each frame appends currentIndex only when it differs from the last digit recorded.
		// "01201" means the deer went 0, 1, 2 and then back to 0, so the route loops instead of
		// stopping at its end.
		for (int i = 0; i < 90; i++) { Host.Step(); if (seq[seq.Length - 1] - '0' != deer.currentIndex) seq += deer.currentIndex; }
		Assert.StartsWith("01201", seq);
		// Four hits leave the doe alive, with its arrived flag set and still hopping. The fifth
		// hit plays death and stops its agent.
		for (int i = 0; i < 4; i++) doe.DecreaseAnimalHealth();
		Assert.True(doe._b_humanArrived && doe.GetComponent<Animation>().IsPlaying("hop"));
		doe.DecreaseAnimalHealth();
		Assert.True(doe.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(0, doe.GetComponent<NavMeshAgent>().speed);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WildAnimalChasesAttacksBitesAndDiesOfTenHits() {
		GameObject p = Player(5);
		vThirdPersonMotor motor = p.AddComponent<vThirdPersonMotor>();
		AttackingAnimal bear = Animal<AttackingAnimal>("BEAR"), wolf = Animal<AttackingAnimal>("STANDARD_WOLF", 20), croc = Animal<AttackingAnimal>("CROCODILE", 40);
		foreach (AttackingAnimal a in new[] { bear, wolf, croc }) { a.target = p.transform; a._go_bloodSplash = Go("blood", a.gameObject); }
		// The bear starts at the origin and the player at z=5. The test expects the bear to switch
		// from run to the "shoot" clip within one second.
		bear.GetComponent<NavMeshAgent>().stoppingDistance = 1;
		Animation anim = bear.GetComponent<Animation>();
		Host.Step();
		Assert.True(anim.IsPlaying("idle") && wolf.GetComponent<Animation>().IsPlaying("idleLookAround"));
		Assert.False(bear._go_bloodSplash.activeSelf);
		Touch(bear.gameObject, "OnTriggerEnter", p);
		Assert.True(anim.IsPlaying("run"));
		Host.Run(1);
		Assert.True(anim.IsPlaying("shoot"));
		// At z=20 the player is out of reach, and after one frame the bear is idle with its
		// arrived flag cleared.
		p.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.True(anim.IsPlaying("idle") && !bear._b_humanArrived);
		// One bite from each of the three species leaves the motor at 60.
		foreach (AttackingAnimal a in new[] { bear, wolf, croc }) Touch(a.gameObject, "OnCollisionEnter", p);
		Assert.Equal(60, motor.currentHealth);
		// After nine hits the bear is still enabled and its blood splash shows. The splash is
		// expected to hide again within 0.6 s, and the tenth hit kills the bear.
		for (int i = 0; i < 9; i++) bear.DecreaseThisAnimalHealth();
		Assert.True(bear._go_bloodSplash.activeSelf && bear.enabled);
		Host.Run(0.6f);
		Assert.False(bear._go_bloodSplash.activeSelf);
		bear.DecreaseThisAnimalHealth();
		Assert.True(anim.IsPlaying("2LegsDeath"));
		Assert.False(bear.enabled || bear.GetComponent<NavMeshAgent>().enabled);
		// A dead bear's bite must leave health unchanged at 60.
		Touch(bear.gameObject, "OnCollisionEnter", p);
		Assert.Equal(60, motor.currentHealth);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SixAxeHitsFellATreeAndTreesTellTheLevel() {
		Level(7);
		lv_7 lv7 = Object.FindObjectOfType<lv_7>();
		// The blade sits under handle and aex, the stick under hand and arm. Only the blade chain
		// is expected to count as an axe hit.
		GameObject blade = Go("blade", Go("handle", Go("aex"))), stick = Go("stick", Go("hand", Go("arm")));
		OtherColliderName Tree() {
			GameObject t = Go("tree", null, 0, 0, "tree");
			t.AddComponent<Rigidbody>().isKinematic = true;
			t.AddComponent<MapMarker>();
			OtherColliderName o = t.AddComponent<OtherColliderName>();
			o._sfxs = Go("sfx", t);
			return o;
		}
		OtherColliderName[] trees = { Tree(), Tree(), Tree(), Tree() };
		Host.Step();
		OtherColliderName first = trees[0];
		Rigidbody rb = first.GetComponent<Rigidbody>();
		// The first tree still stands after blade contacts through all four messages and one stick
		// contact. Two more blade triggers bring it down on the next frame.
		foreach (string m in new[] { "OnTriggerEnter", "OnTriggerExit", "OnCollisionEnter", "OnCollisionExit", "OnTriggerEnter" }) Touch(first.gameObject, m, blade);
		Touch(first.gameObject, "OnTriggerEnter", stick);
		Assert.True(rb.isKinematic);
		Touch(first.gameObject, "OnTriggerEnter", blade);
		Touch(first.gameObject, "OnTriggerEnter", blade);
		Host.Step();
		Assert.False(rb.isKinematic);
		// The felled tree moves, with a speed between 0.001 and 2.2.
		Assert.InRange(rb.velocity.magnitude, 0.001f, 2.2f);
		Assert.True(first._sfxs == null && !first.GetComponent<MapMarker>().enabled);
		Assert.Equal(1, playerUtilityStore.GetTotalNoOfTreesYouHave());
		// Trees 1 to 3 each take six blade collisions. The hint bar stays off until the fourth
		// tree is down, when the store counts 4.
		for (int t = 1; t < 4; t++) {
			Assert.False(lv7._go_hintbar_01.activeSelf);
			for (int i = 0; i < 6; i++) Touch(trees[t].gameObject, "OnCollisionEnter", blade);
		}
		Assert.True(lv7._go_hintbar_01.activeSelf);
		Assert.Equal(4, playerUtilityStore.GetTotalNoOfTreesYouHave());

		// Level 4 counts trees through trigger exits, and both its hint bar and win trigger appear
		// only after the third tree falls.
		Host.Reset();
		Level(4);
		lv_4 lv4 = Object.FindObjectOfType<lv_4>();
		blade = Go("blade", Go("handle", Go("aex")));
		trees = new[] { Tree(), Tree(), Tree() };
		Host.Step();
		foreach (OtherColliderName t in trees) {
			Assert.False(lv4._go_hintBar_1.activeSelf || lv4._go_WinTrigger.activeSelf);
			for (int i = 0; i < 6; i++) Touch(t.gameObject, "OnTriggerExit", blade);
		}
		Assert.True(lv4._go_hintBar_1.activeSelf && lv4._go_WinTrigger.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
