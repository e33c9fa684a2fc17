// Stand-in for UnityEngine.dll (Unity can't be had here): the built-in components the scripts use.
// No physics simulation: colliders are boxes for Raycast, bodies move by their velocity, agents walk
// straight to their destination; sound, animation and particles only keep their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, VelocityChange }

	public class Collider : Component {
		public bool enabled = true;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return new Vector3(1, 1, 1); } }
	}
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}
	public class CapsuleCollider : Collider { }

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>The nearest enabled collider on an active object that the ray meets within maxDistance
		/// (its box oriented with its transform); a collider the ray starts inside is not met.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject go in Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList())
				foreach (Collider c in go.GetComponents<Collider>()) {
					if (!c.enabled) continue;
					Vector3 s = c.Size, scale = go.transform.lossyScale, at = c.Center;
					Quaternion rotation = go.transform.rotation, inverse = rotation.Inverse();
					Vector3 centre = go.transform.position + rotation * new Vector3(at.x * scale.x, at.y * scale.y, at.z * scale.z);
					Vector3 half = new Vector3(Math.Abs(s.x * scale.x) / 2, Math.Abs(s.y * scale.y) / 2, Math.Abs(s.z * scale.z) / 2);
					float t;
					if (Hit(inverse * (origin - centre), inverse * d, half, out t) && t <= maxDistance && t < best) {
						best = t;
						hitInfo.collider = c;
						hitInfo.point = origin + d * t;
					}
				}
			return hitInfo.collider != null;
		}

		static bool Hit(Vector3 o, Vector3 d, Vector3 half, out float t) {
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
			float near = 0, far = float.MaxValue;
			t = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-8f) { if (Math.Abs(os[i]) > hs[i]) return false; continue; }
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far) return false;
			}
			t = near;
			return near > 0;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
		public void AddForce(float x, float y, float z) { AddForce(x, y, z, ForceMode.Force); }
		/// <summary>Mass 1: Force adds force x frame time to the velocity, VelocityChange adds it as is.</summary>
		public void AddForce(float x, float y, float z, ForceMode mode) {
			float k = mode == ForceMode.Force ? Host.FrameTime : 1;
			velocity += new Vector3(x, y, z) * k;
		}
	}

	/// <summary>The old UnityEngine.NavMeshAgent: walks its object straight toward the destination.</summary>
	public class NavMeshAgent : Behaviour {
		Vector3? destinationField;
		public float stoppingDistance;
		public float speed = 3.5f;
		public Vector3 destination { get { return destinationField ?? transform.position; } set { destinationField = value; } }
		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }
		internal void Walk(float dt) {
			float left = remainingDistance;
			if (destinationField == null || left <= stoppingDistance || left < 1e-4f) return;
			float step = Math.Min(speed * dt, left);
			transform.position = left - step < 1e-4f ? destination : transform.position + (destination - transform.position).normalized * step;
		}
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetBool(string name, bool value) { flags[name] = value; }
		/// <summary>A trigger reads true once set.</summary>
		public void SetTrigger(string name) { flags[name] = true; }
		public bool GetBool(string name) { bool v; return flags.TryGetValue(name, out v) && v; }
	}

	public class Animation : Behaviour {
		string playing;
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void UnPause() { playing = true; }
	}

	public class ParticleSystem : Component {
		internal float duration = 5;
		public bool enableEmission = true;
		double stopsAt = double.MinValue;
		bool awoken;
		public void Play(bool withChildren) {
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.stopsAt = Host.now + p.duration;
		}
		/// <summary>Alive while playing and its duration has not run out (children counted when asked).</summary>
		public bool IsAlive(bool withChildren) {
			return (withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }).Any(p => Host.now < p.stopsAt);
		}
		internal override void OnActivated() { if (!awoken) { awoken = true; Play(false); } }
	}

	public class Material : Object {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Canvas : Behaviour {
		public int sortingOrder;
	}

	public class CanvasRenderer : Component {
		float alpha = 1;
		public void SetAlpha(float alpha) { this.alpha = alpha; }
		public float GetAlpha() { return alpha; }
	}
}
