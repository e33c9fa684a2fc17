/*
 * Checks getting in and out of the jeep, pedestrians hit by a vehicle, police custody, waypoint
 * cars and trucks, car paint, a hold button and a station roof. Play builds the shared fixture: a
 * tagged contact collider, and a level with a configured player and a parked jeep 3 m away. Car
 * builds CarAI objects inactive, so their fields are set before they wake.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class VehicleTests : GameTest {
	static int Index(CarAI c) { return (int)typeof(CarAI).GetField("currentIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c); }

	static CarAI Car(string name, Transform waypoint) {
		GameObject g = new GameObject(name);
		// Components on an inactive object do not run Awake or OnEnable until it is activated, so
		// _Car and waypoint are set first.
		g.SetActive(false);
		CarAI c = g.AddComponent<CarAI>();
		c._Car = g.transform;
		c.waypoint = new[] { waypoint, new GameObject("go").transform };
		g.SetActive(true);
		return c;
	}

	[Fact]
	public void PlayerGetsInAndOutOfTheNearestVehicle() {
		VehicleCustomController c;
		UIController ui = Play.Level("level_2", out c);
		GameObject p = ui._MeleePerson, v = c.gameObject;
		ui._vccont = ui._EdysCamera.AddComponent<EVP.VehicleCameraController>();
		// Tells the player's trigger that the jeep is touching, as the engine would on contact.
		p.GetComponentInChildren<PlayerTrigger>().SendMessage("OnTriggerEnter", v.GetComponent<Collider>());
		// At (-3,0,0) the player is 6 m from the jeep, past the 5 m reach, so the get-in button
		// stays hidden; at the origin the distance is 3 m.
		p.transform.position = new Vector3(-3, 0, 0);
		Host.Run(1);
		Assert.False(ui._go_CarIn.activeSelf);
		p.transform.position = new Vector3(0, 0, 0);
		Host.Run(1);
		Assert.True(ui._go_CarIn.activeSelf);
		// Two seconds after GetInCar, the player is parented to the jeep and hidden, and the jeep
		// is unlocked for driving.
		ui.GetInCar();
		Host.Run(2);
		Assert.False(p.activeSelf || ui._MeleeCamera.activeSelf || ui._go_Companion.activeSelf || ui._go_CarIn.activeSelf);
		Assert.True(ui._EdysCamera.activeSelf && ui._panel_canvasJeep.activeSelf && ui._go_CarOut.activeSelf);
		Assert.True(!v.GetComponent<Rigidbody>().isKinematic && v.GetComponent<EVP.VehicleStandardInput>().enabled);
		Assert.True(p.transform.parent == v.transform && ui._vccont.target == c._go_CoM);
		Assert.True(Object.FindObjectOfType<SoundManager>()._engineStart.isPlaying);
		Host.Run(3);
		Assert.True(v.GetComponent<AudioSource>().isPlaying);
		Assert.False(ui._go_CarIn.activeSelf);
		// After getting out, the jeep is parked again; the get-in button shows at 3 s and is gone
		// by 4 s.
		ui.GetOutCar();
		Host.Run(2);
		Assert.True(p.activeSelf && p.transform.parent == null && !ui._EdysCamera.activeSelf);
		Assert.True(v.GetComponent<Rigidbody>().isKinematic && !v.GetComponent<EVP.VehicleStandardInput>().enabled);
		Host.Run(1);
		Assert.True(ui._go_CarIn.activeSelf);
		Host.Run(1);
		Assert.False(ui._go_CarIn.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void VehicleHittingAPedestrianCountsItsDeathRemovesItAndFreesTheBody() {
		VehicleCustomController c;
		Play.Level("level_2", out c);
		WalkTowardsVehicle[] w = { Make<WalkTowardsVehicle>(), Make<WalkTowardsVehicle>() };
		foreach (WalkTowardsVehicle p in w) {
			p._vehicleCustomController = c;
			OnEnemyDead d = p.gameObject.AddComponent<OnEnemyDead>();
			d.ObjectsToActivate = d.ObjectsToDeActivate = new GameObject[0];
		}
		// A hit from an Enemy leaves the pedestrian alive and the jeep kinematic.
		w[0].SendMessage("OnCollisionEnter", new Collision { gameObject = Play.Tagged("Enemy").gameObject });
		Host.Step();
		Assert.True(w[0] && c.GetComponent<Rigidbody>().isKinematic);
		// A collision with the jeep and a trigger with a VehicleA tag both kill, counting two
		// deaths and leaving the jeep non-kinematic.
		w[0].SendMessage("OnCollisionEnter", new Collision { gameObject = c.gameObject });
		w[1].SendMessage("OnTriggerEnter", Play.Tagged("VehicleA"));
		Host.Step();
		Assert.False(w[0] || w[1] || c.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(2, LevelManager._i_noOfEnemiesKilled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void VehicleReachingThePoliceShowsCustodyAndFailsTheMission() {
		VehicleCustomController c;
		UIController ui = Play.Level("level_2", out c);
		PetrollingPolice p = Make<PetrollingPolice>();
		GameObject hint = p._hintBarUnderCustody = new GameObject("go");
		hint.SetActive(false);
		Host.Step();
		// A Player contact is ignored; only the jeep's collider shows the custody hint, and the
		// fail panel follows between 1.9 and 2.1 s.
		p.SendMessage("OnTriggerEnter", Play.Tagged("Player"));
		Assert.False(hint.activeSelf);
		p.SendMessage("OnTriggerEnter", c.GetComponent<Collider>());
		Assert.True(hint.activeSelf);
		Host.Run(1.9f);
		Assert.False(ui._panel_MissionFail.activeSelf);
		Host.Run(0.2f);
		Assert.True(ui._panel_MissionFail.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CarDrivesTowardItsWaypointMovesOnAtTriggersAndStops() {
		Transform w = new GameObject("go").transform;
		w.position = new Vector3(100, 0, 0);
		CarAI c = Car("Car", w);
		c.Wheel_Front_Left = new GameObject("go");
		// The car starts facing +z with its waypoint at +x, so after 0.6 s it has moved forward
		// and turned toward x, with its front wheel at 60° about x.
		Host.Run(0.6f);
		Assert.True(c.transform.position.z > 0.5f && c.transform.TransformDirection(Vector3.forward).x > 0.3f);
		Assert.Equal(60, c.Wheel_Front_Left.transform.localEulerAngles.x, 1);
		// Two untagged trigger entries leave the index at 1.
		c.SendMessage("OnTriggerEnter", Play.Tagged("Untagged"));
		c.SendMessage("OnTriggerEnter", Play.Tagged("Untagged"));
		Assert.Equal(1, Index(c));
		Host.Run(1.5f);
		// A Truckstop object resets the index to 0 and the car keeps moving; a stop 1 object halts
		// it.
		c.SendMessage("OnTriggerEnter", new GameObject("Truckstop").AddComponent<BoxCollider>());
		Assert.Equal(0, Index(c));
		Vector3 p = c.transform.position;
		Host.Step();
		Assert.True(c.transform.position != p);
		c.SendMessage("OnTriggerEnter", new GameObject("stop 1").AddComponent<BoxCollider>());
		p = c.transform.position;
		Host.Run(1);
		Assert.True(c.transform.position == p);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TruckTakesItsSpeedFromItsMovement() {
		CarAI c = Car("Truck", new GameObject("go").transform);
		Rigidbody body = c.gameObject.AddComponent<Rigidbody>();
		body.velocity = new Vector3(0, 0, 3);
		c.transform.position = new Vector3(50, 0, -40);
		Host.Step();
		// At 3 m/s, the asserted 0.1 m per step corresponds to a step of 1/30 s.
		Assert.Equal(0.1f, (c.transform.position - new Vector3(50, 0, -40)).magnitude, 4);
		// Pushed to 3 m/s for one frame, the truck keeps driving at 3 m/s, and a pause keeps it.
		body.velocity = new Vector3(0, 0, 0);
		Host.Run(1);
		Vector3 p = c.transform.position;
		Host.Step();
		Assert.Equal(0.1f, (c.transform.position - p).magnitude, 3);
		Time.timeScale = 0;
		Host.Step();
		Assert.InRange(c.speed, 2.99f, 3.01f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CarColorsPaintEachCarBody() {
		// Each car is tagged Cars and has a Body_2 child renderer; CarColors must give the two
		// bodies visible and different colours.
		Renderer[] bodies = new Renderer[2];
		for (int i = 0; i < 2; i++) {
			GameObject car = new GameObject("go");
			car.tag = "Cars";
			bodies[i] = new GameObject("Body_2").AddComponent<Renderer>();
			bodies[i].transform.parent = car.transform;
		}
		Make<CarColors>();
		Host.Step();
		Color a = bodies[0].material.color, b = bodies[1].material.color;
		Assert.True(a.r + a.g + a.b > 0 && a.r != b.r);
	}

	[Fact]
	public void CarInputsHoldsOneWhilePressed() {
		CarInputs i = Make<CarInputs>();
		i.SetButtonDown();
		Assert.Equal(1, i.Accelerate_Speed);
		i.SetButtonUp();
		Assert.Equal(0, i.Accelerate_Speed);
	}

	[Fact]
	public void StationRoofHidesWhilePlayerOrVehicleIsInside() {
		stationRoofManager s = Make<stationRoofManager>();
		GameObject roof = s._go_roofTop = new GameObject("go");
		// Enemy stays are ignored and a Vehicle inside hides the roof; a Player leaving shows it
		// again, but an Enemy leaving does not.
		s.SendMessage("OnTriggerStay", Play.Tagged("Enemy"));
		Assert.True(roof.activeSelf);
		s.SendMessage("OnTriggerStay", Play.Tagged("Vehicle"));
		Assert.False(roof.activeSelf);
		s.SendMessage("OnTriggerExit", Play.Tagged("Enemy"));
		Assert.False(roof.activeSelf);
		s.SendMessage("OnTriggerExit", Play.Tagged("Player"));
		Assert.True(roof.activeSelf);
	}
}

static class Play {
	/// <summary>A contact as the engine hands it: the other object's collider.</summary>
	public static Collider Tagged(string tag) {
		Collider c = new GameObject(tag).AddComponent<BoxCollider>();
		c.tag = tag;
		return c;
	}
	/// <summary>A level with its player (ui._MeleePerson, tagged Player, EnemyLookAt and trigger) and a jeep 3 m away.</summary>
	public static UIController Level(string scene, out VehicleCustomController c) {
		GameTest.Open(scene);
		UIController ui = Object.FindObjectOfType<UIController>();
		GameObject player = ui._MeleePerson, v = new GameObject("Jeep");
		player.tag = "Player";
		// EnemyLookAt gets a gun with a Muzzle_Flash child and the player as origin; the
		// PlayerTrigger child is what the jeep test sends contacts to.
		EnemyLookAt look = player.AddComponent<EnemyLookAt>();
		look.Gun = new GameObject("go");
		look.Origin = player.transform;
		new GameObject("Muzzle_Flash").transform.parent = look.Gun.transform;
		new GameObject("go").AddComponent<PlayerTrigger>().transform.parent = player.transform;
		v.tag = "Vehicle";
		// Built inactive so every field is set before its components wake; kinematic with input
		// disabled is the parked state, and the 5 m reach covers the 3 m gap.
		v.SetActive(false);
		v.transform.position = new Vector3(3, 0, 0);
		v.AddComponent<Rigidbody>().isKinematic = true;
		v.AddComponent<EVP.VehicleStandardInput>().enabled = false;
		v.AddComponent<EVP.VehicleAudio>();
		v.AddComponent<AudioSource>();
		v.AddComponent<BoxCollider>();
		c = v.AddComponent<VehicleCustomController>();
		c._f_CarAndPlayerDistance = 5;
		c._go_CoM = new GameObject("go").transform;
		v.SetActive(true);
		Host.Step();
		ui.OpenGamePlay();
		return ui;
	}
}
