// Stand-in for Unity's Standard Assets third-person AI control (not available here): a companion walks
// to its target through its NavMeshAgent when it has one.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson {
	public class AICharacterControl : MonoBehaviour {
		public Transform target;
		void Update() {
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (target != null && agent != null) agent.destination = target.position;
		}
	}
}
