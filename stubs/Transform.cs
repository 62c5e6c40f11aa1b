// Stand-in for Unity's Transform: local position, rotation and scale under a parent, and the world
// values worked out from them.
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Unity works lossyScale out from the world matrix, so a child turned 90 degrees about y
		/// under a parent scaled (2, 1, 1) reports (1, 1, 2) there; this stub multiplies the scales
		/// axis by axis and gives (2, 1, 1).
		/// </summary>
		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public void SetParent (Transform p, bool worldPositionStays = true) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public int GetChildCount () {
			return children.Count;
		}

		public Vector3 TransformPoint (Vector3 point) {
			return position + rotation * Vector3.Scale (lossyScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3 (local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion turn = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) {
				localRotation = localRotation * turn;
			} else {
				rotation = turn * rotation;
			}
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}
}
