// Stand-in for UnityEngine.dll (Unity can't be had here): the Transform hierarchy, with world values
// computed from the parents.
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentField;
		internal List<Transform> children = new List<Transform>();
		internal Transform() { }
		Vector3 localPositionField;
		Quaternion localRotationField = Quaternion.identity;
		Vector3 localScaleField = new Vector3(1, 1, 1);

		public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; } }
		public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; } }
		public Vector3 localEulerAngles { get { return localRotationField.Euler(); } set { localRotationField = Quaternion.Euler(value); } }
		internal Transform root { get { return parentField == null ? this : parentField.root; } }

		internal Vector3 lossyScale {
			get {
				if (parentField == null) return localScaleField;
				Vector3 p = parentField.lossyScale;
				return new Vector3(p.x * localScaleField.x, p.y * localScaleField.y, p.z * localScaleField.z);
			}
		}

		public Vector3 position {
			get {
				if (parentField == null) return localPositionField;
				Vector3 s = parentField.lossyScale;
				Vector3 scaled = new Vector3(localPositionField.x * s.x, localPositionField.y * s.y, localPositionField.z * s.z);
				return parentField.position + parentField.rotation * scaled;
			}
			set {
				if (parentField == null) { localPositionField = value; return; }
				Vector3 s = parentField.lossyScale;
				Vector3 local = parentField.rotation.Inverse() * (value - parentField.position);
				localPositionField = new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Quaternion rotation {
			get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotationField = parentField == null ? value : parentField.rotation.Inverse() * value; }
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentField; }
			set {
				if (value == parentField) return;
				Vector3 p = position;
				Quaternion r = rotation;
				bool wasActive = gameObject.activeInHierarchy;
				List<MonoBehaviour> live = wasActive ? Host.LiveBehaviours(gameObject) : null;
				Detach();
				if (value != null) { parentField = value; value.children.Add(this); }
				position = p;
				rotation = r;
				if (wasActive && !gameObject.activeInHierarchy) Host.Deactivate(live);
				if (!wasActive && gameObject.activeInHierarchy) Host.Activate(gameObject);
			}
		}
		internal void Detach() { if (parentField != null) parentField.children.Remove(this); parentField = null; }
		internal void AttachLocal(Transform newParent) { parentField = newParent; newParent.children.Add(this); }
		internal void CopyLocal(Transform t) { localPositionField = t.localPositionField; localRotationField = t.localRotationField; localScaleField = t.localScaleField; }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo) {
			if (relativeTo == Space.Self) localRotationField = localRotationField * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		/// <summary>
		/// Only a direct child whose name matches exactly is found, while Unity's lookup also
		/// follows a slash-separated path down the hierarchy.
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}
}
