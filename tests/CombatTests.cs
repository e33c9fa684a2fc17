/*
 * Checks the fighting code: the weapon cycle and timed special attacks, the melee player's hitbox,
 * health and grab, and aiming and shooting by both player and enemy. FightTest holds the shared
 * builders. Go makes a tagged object at (x, 0, z) under an optional parent, and Touch sends a
 * named contact. Near compares two vectors to within 0.01.
 */
using System.Linq;
using Invector;
using UnityEngine;
using Xunit;

/// <summary>Helpers of the combat, enemy and animal tests.</summary>
public abstract class FightTest : GameTest {
	protected static GameObject Go(string n, GameObject parent = null, float x = 0, float z = 0, string tag = "Untagged") {
		GameObject g = new GameObject(n) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}
	/// <summary>Delivers a contact as the engine does.</summary>
	protected static void Touch(GameObject g, string msg, GameObject other) {
		// Collision messages carry a Collision whose gameObject is the other object. Trigger
		// messages carry the other's Collider, and one is added as a BoxCollider if it has none.
		g.SendMessage(msg, msg.Contains("Collision") ? (object)new Collision { gameObject = other } : other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
	}
	protected static void Off(params GameObject[] gs) { foreach (GameObject g in gs) g.SetActive(false); }
	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	protected static GameObject Player(float z = 0) { return Go("Player", null, 0, z, "Player"); }
	protected static Vector3 Fwd(GameObject g) { return g.transform.TransformDirection(Vector3.forward); }
	protected static void Near(Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < 0.01f, a + " " + b); }
}

public class CombatTests : FightTest {
	[Fact]
	public void WeaponsCycleAndAttacksGiveTheChoiceBack() {
		GameObject p = Go("P");
		vMeleeManager mm = p.AddComponent<vMeleeManager>();
		Character_Weapons cw = p.AddComponent<Character_Weapons>();
		// Makes an inactive child of p. An id above 0 adds a melee weapon with that id, while id 0
		// gives a bare handler.
		GameObject W(string n, int id) { GameObject g = Go(n, p); Off(g); if (id > 0) g.AddComponent<vMeleeWeapon>().id = id; return g; }
		cw.WeaponsHandlers = new[] { W("h0", 0), W("h1", 0) };
		cw.WeaponsInHand = new[] { W("w0", 1), W("w1", 2) };
		cw.Stealth_Handler = W("sh", 0); cw.Stealth_Obj = W("so", 7); cw.Shackle_Handler = W("kh", 0); cw.Shackle_Obj = W("ko", 8);
		cw.meleeManager = mm;
		Animator an = p.AddComponent<Animator>();
		Host.Step();
		// Lists p's active descendants, skipping p itself, then the combat id. For example,
		// "h0,w0|1" means the first handler and weapon are out with id 1.
		string On() => string.Join(",", p.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name)) + "|" + mm.GetCombatID();
		// Four presses go through the first pair, the second pair, bare hands ("|0"), then back to
		// the first pair.
		foreach (string s in new[] { "h0,w0|1", "h1,w1|2", "|0", "h0,w0|1" }) { cw.ChangeWeapon(); Assert.Equal(s, On()); }
		cw.Stealth_Attack();
		Assert.Equal("sh,so|7", On());
		Assert.True(an.GetBool("MeleeAttack"));
		// The stealth pair stays out past 4.9 s, and the first pair is back by 5.1 s.
		Host.Run(4.9f);
		Assert.Equal("sh,so|7", On());
		Host.Run(0.2f);
		Assert.Equal("h0,w0|1", On());
		cw.Shackle_Attack();
		Assert.Equal("kh,ko|8", On());
		Host.Run(5.1f);
		Assert.Equal("h0,w0|1", On());
		cw.Punch_Only();
		Assert.Equal("|0", On());
		// From the first pair, two presses reach bare hands, and Gun_Only brings the first pair
		// back.
		cw.ChangeWeapon(); cw.ChangeWeapon(); cw.Gun_Only();
		Assert.Equal("h0,w0|1", On());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MeleePlayerHitboxHealthStealthAndGrab() {
		UIController ui = Level(6);
		GameObject p = Go("Player");
		vThirdPersonMotor motor = p.AddComponent<vThirdPersonMotor>();
		Animator an = p.AddComponent<Animator>();
		CustomMeleePlayer m = p.AddComponent<CustomMeleePlayer>();
		m._virtualHitbox = Go("hitbox", p);
		GameObject e = Go("Enemy", null, 0, 5);
		Animator ea = e.AddComponent<Animator>();
		// With the enemy at z=5 and its grab offset at z=6, the grab moves the player onto the
		// offset, facing -z.
		Go("Grabb_Offset", e, 0, 6);
		GrabbManager g = Make<GrabbManager>();
		g._player = p; g._enemy = e;
		Host.Step();
		Near(new Vector3(0, 0, 6), p.transform.position);
		Near(new Vector3(0, 0, -1), Fwd(p));
		Assert.True(an.GetBool("Grabb_attack") && ea.GetBool("Rec_Grabb"));
		Assert.False(m._virtualHitbox.activeSelf);
		// 30 off and 10 back leaves 80, shown as a fill of 0.8.
		m.DecreaseCustomHealth(30);
		m.IncreaseCustomHealth(10);
		Assert.Equal(80, motor.currentHealth);
		Assert.Equal(0.8f, ui._img_Health.fillAmount, 3);
		ui._go_CustomStealth.SetActive(true);
		m.StealthTri();
		Assert.True(an.GetBool("StealthTri") && m._virtualHitbox.activeSelf);
		// The stealth hitbox lasts between 0.4 and 0.6 s. The stealth button is gone by 2.1 s.
		Host.Run(0.4f);
		Assert.True(m._virtualHitbox.activeSelf);
		Host.Run(0.2f);
		Assert.False(m._virtualHitbox.activeSelf);
		Assert.True(ui._go_CustomStealth.activeSelf);
		Host.Run(1.5f);
		Assert.False(ui._go_CustomStealth.activeSelf);
		// With a 1 s lifetime, the hitbox is still on at 0.9 s.
		m._f_DestroyTimeVirtualHiitbox = 1;
		m.ActivateVirtualHitbox();
		Host.Run(0.9f);
		Assert.True(m._virtualHitbox.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PlayerAimsAndShootsAndEnemiesShootBack() {
		SoundManager sm = Make<SoundManager>();
		sm._GamePlayBG = sm._PistolFire = sm.gameObject.AddComponent<AudioSource>();
		GameObject p = Go("P"), gun = Go("Gun", p), bullet = Go("Bullet", null, 0, -900, "Bullet");
		GameObject muzzle = Go("Muzzle_Flash", gun);
		Off(muzzle);
		AudioSource gunAudio = gun.AddComponent<AudioSource>();
		EnemyLookAt look = p.AddComponent<EnemyLookAt>();
		look.Origin = p.transform; look.Gun = gun; look.Bullet = bullet;
		GameObject range = Go("Range", p);
		range.AddComponent<PlayerTrigger>();
		// Only tagged objects are listed. far, e and b go in as enemies and v and va as vehicles,
		// while the untagged rock goes in neither list.
		GameObject far = Go("far", null, 0, 120, "animal"), e = Go("e", null, 6, 0, "Enemy"), b = Go("b", null, 0, -3, "AttackingAnimal");
		GameObject v = Go("v", null, 0, 150, "Vehicle"), va = Go("va", null, 0, 20, "VehicleA"), rock = Go("rock", null, 0, 1);
		Host.Step();
		foreach (GameObject o in new[] { far, e, b, v, va, rock }) Touch(range, "OnTriggerEnter", o);
		Assert.Equal(new[] { far, e, b }, look.EnemiesInRange);
		Assert.Equal(new[] { v, va }, look.VehiclesInRange);
		// Once b is untagged, Look_Enemy drops it. e at x=6 is nearer than far, so p turns to +x.
		b.tag = "Untagged";
		look.Look_Enemy();
		Assert.Equal(new[] { far, e }, look.EnemiesInRange);
		Assert.Equal(e.transform, look.Nearest_Enemy);
		Near(new Vector3(1, 0, 0), Fwd(p));
		look.ShootFromPistol();
		Assert.True(muzzle.activeSelf && gunAudio.isPlaying);
		// Bullet count 2 is the template at z=-900 plus one fired copy.
		Assert.Equal(2, Count("Bullet"));
		look.GunSound();
		Assert.True(sm._PistolFire.isPlaying);
		// With e moved to x=12, no new bullet appears.
		e.transform.position = new Vector3(12, 0, 0);
		look.ShootFromPistol();
		Assert.Equal(2, Count("Bullet"));
		look.Vehicle_DistanceCalculator();
		Assert.Equal(va.transform, look.Nearest_Vehicle);
		Touch(range, "OnTriggerExit", va);
		Touch(range, "OnTriggerExit", e);
		look.Vehicle_DistanceCalculator();
		look.Look_Enemy();
		// Once va and e leave the range, neither nearest field is set.
		Assert.True(look.Nearest_Vehicle == null && look.Nearest_Enemy == null);

		GameObject k = Go("k", null, 0, 4, "Enemy");
		Go("Stealth_Offset", k, 0, 3); Go("Shackle_Offset", k, 1, 4);
		Touch(range, "OnTriggerEnter", k);
		// The stealth look puts p on k's Stealth_Offset at (0,0,3), facing the way k faces.
		look.Stealth_Look_Enemy();
		Near(new Vector3(0, 0, 3), p.transform.position);
		Near(Fwd(p), Fwd(k));
		Character_Weapons cw = p.AddComponent<Character_Weapons>();
		// Empty weapon arrays, with one object used as both shackle handler and shackle.
		cw.WeaponsInHand = cw.WeaponsHandlers = new GameObject[0];
		cw.meleeManager = p.AddComponent<vMeleeManager>();
		cw.Shackle_Handler = cw.Shackle_Obj = Go("shackle", p);
		Animator an = p.AddComponent<Animator>();
		Vector3 at = k.transform.FindChild("Shackle_Offset").position;
		look.Shackle_Look_Enemy();
		Near(at, p.transform.position);
		Assert.True(an.GetBool("MeleeAttack"));

		GameObject hero = Go("Hero", null, 20, 5, "Player"), pal = Go("Pal", null, 22, 0, "CompanionAI");
		GameObject f = Go("Cop", null, 20, 0), fg = Go("Gun", f);
		Go("Muzzle_Flash", fg);
		// The cop faces -z, and firing at the hero at (20,0,5) turns it to +z.
		f.transform.rotation = Quaternion.Euler(0, 180, 0);
		Enemy_Fire fire = f.AddComponent<Enemy_Fire>();
		fire.Player = hero; fire.Gun = fg; fire.Origin = f.transform; fire.BulletObj = bullet;
		hero.AddComponent<BoxCollider>(); pal.AddComponent<BoxCollider>();
		Host.Step();
		fire.ShootFromPistol();
		Near(new Vector3(0, 0, 1), Fwd(f));
		Assert.Equal(3, Count("Bullet"));
		hero.transform.position = new Vector3(20, 0, 15);
		fire.Companion = pal;
		int toPal = 0;
		// From the cop at (20,0,0), the hero at z=15 lies along +z and the companion at x=22 along
		// +x. A shot facing x above 0.99 counts as aimed at the companion. Every shot adds one
		// bullet, and each target must be picked at least once in 20.
		for (int i = 0; i < 20; i++) {
			fire.ShootFromPistol();
			toPal += Fwd(f).x > 0.99f ? 1 : 0;
			Assert.Equal(3 + toPal, Count("Bullet"));
		}
		Assert.InRange(toPal, 1, 19);
		Assert.Empty(Host.Errors);
	}
}
