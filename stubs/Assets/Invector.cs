// Stand-in for the Invector third-person controller asset (not available here): only the members the
// game's scripts call. The motor's health methods hand the new health to the scene's UIController.
using UnityEngine;

namespace Invector {

	public class vCharacter : MonoBehaviour {
		public enum DeathBy { Animation, AnimationWithRagdoll }
		public float currentHealth = 100;
		public DeathBy deathBy;
	}

	public class v_AIMotor : vCharacter {
		public enum AIStates { Idle, Chase }
		public AIStates currentState;
		public bool agressive = true;
	}

	public class v_AIAnimator : v_AIMotor {
		/// <summary>Wakes the AI up to chase.</summary>
		public void Trick() { currentState = AIStates.Chase; }
	}

	public class v_AIController : v_AIAnimator { }

	public class vThirdPersonMotor : vCharacter {
		public float timeScale = 1;

		public void TakeDamageFromAnimal(int damage) { SetHealth(currentHealth - damage); }
		public void IncreaseHealthPelnetix(float amount) { SetHealth(currentHealth + amount); }
		public void DecreaseHealthPelnetix(float amount) { SetHealth(currentHealth - amount); }

		void SetHealth(float health) {
			currentHealth = health;
			UIController ui = FindObjectOfType<UIController>();
			if (ui != null) ui.HealthChange(currentHealth);
		}
	}
}

namespace Invector.CharacterController {
	public class vTopDownController : MonoBehaviour { }
}

public class vMeleeWeapon : MonoBehaviour {
	public int id;
}

public class vMeleeManager : MonoBehaviour {
	public vMeleeWeapon currentMeleeWeaponRA;
	/// <summary>Takes the active weapon under the manager.</summary>
	public void UpdateHandler() { currentMeleeWeaponRA = GetComponentInChildren<vMeleeWeapon>(); }
	public int GetCombatID() { return currentMeleeWeaponRA != null ? currentMeleeWeaponRA.id : 0; }
}

public class v3rdPersonCamera : MonoBehaviour {
	public Transform target;
	/// <summary>Follows the active object tagged Player.</summary>
	public void Init() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		target = player != null ? player.transform : null;
	}
	void Update() { if (target != null) transform.position = target.position; }
}
