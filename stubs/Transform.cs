// Stand-in for the engine (UnityEngine): not the engine's code. A transform holds its place relative to
// its parent (no scale); world values are worked out through the parents.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal (value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>Moves the object under newParent (null: the scene root), keeping its local values.</summary>
		internal void SetParentLocal (Transform newParent) {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			} else {
				Scene.roots.Remove (gameObject);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			} else {
				Scene.roots.Add (gameObject);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>A direct child of that name, inactive ones too, else null.</summary>
		public Transform Find (string name) {
			return children.FirstOrDefault (child => child.gameObject.name == name);
		}

		public Transform FindChild (string name) {
			return Find (name);
		}

		/// <summary>The direct children, from a copy, so that a loop over them may move or destroy them.</summary>
		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}

		/// <summary>Moves every child to the scene root, keeping its world position and rotation.</summary>
		public void DetachChildren () {
			foreach (Transform child in this) {
				child.parent = null;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		/// <summary>Moves the object along its own axes.</summary>
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
