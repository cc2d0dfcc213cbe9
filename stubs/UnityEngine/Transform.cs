// Stand-in for Unity's Transform: position, rotation and scale, with parents. A child keeps its
// world placement when attached or detached, then moves, turns and scales with its parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPosition); }
			set {
				if (parentTransform == null) {
					localPosition = value;
				} else {
					Vector3 p = parentTransform.rotation.inverse * (value - parentTransform.position);
					Vector3 s = parentTransform.lossyScale;
					localPosition = new Vector3 (Divide (p.x, s.x), Divide (p.y, s.y), Divide (p.z, s.z));
				}
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation (Vector3.up, value); }
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation (Vector3.right, value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			// Turns the shortest way from world forward onto the value, while Unity sets rotation
			// to Quaternion.LookRotation of it, which keeps up toward world up, so the two can
			// differ by a roll about the new forward.
			set { rotation = Quaternion.FromToRotation (Vector3.forward, value); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool wasActive = gameObject.activeInHierarchy;
				if (wasActive && value != null && !value.gameObject.activeInHierarchy)
					Engine.Deactivate (gameObject);
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? new Vector3 (1, 1, 1) : value.lossyScale;
				localScale = new Vector3 (Divide (s.x, ps.x), Divide (s.y, ps.y), Divide (s.z, ps.z));
				if (!wasActive && gameObject.activeInHierarchy)
					Engine.Activate (gameObject);
			}
		}

		static float Divide (float a, float b) { return b == 0 ? 0 : a / b; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		internal List<Transform> Children { get { return children; } }

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void Translate (float x, float y, float z, Space relativeTo) { Translate (new Vector3 (x, y, z), relativeTo); }

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (new Vector3 (xAngle, yAngle, zAngle));
		}
	}
}
