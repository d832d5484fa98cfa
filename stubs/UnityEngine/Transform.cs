// Stand-in for Unity's Transform: a parent and children, local position and rotation, world values
// derived from them (scale is kept but not applied), Translate and Rotate in the object's own space.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
				if (value != null && gameObject.activeInHierarchy)
					UnityStandIn.Host.Activated (gameObject);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// Only a direct child with exactly this name matches, whereas Unity also accepts a
		/// slash-separated path to deeper children.
		/// </summary>
		public Transform FindChild (string name) {
			return children.Find (c => c.name == name);
		}

		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (new Vector3 (xAngle, yAngle, zAngle));
		}
	}
}
