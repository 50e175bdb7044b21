// Stand-in for UnityEngine.Transform: the parent/children tree; world position = parent's position + parent's scale * local (no rotation in it).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Transform parent { get { return up; } set { SetParent(value, true); } }
		public Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + Vector3.Scale(up.lossyScale, localPosition); }
			set { localPosition = up == null ? value : Divide(value - up.position, up.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}


		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Detach();
			up = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScale = parent == null ? scale : Divide(scale, parent.lossyScale);
			}
			gameObject.Refresh();
		}

		internal void Detach()
		{
			up?.children.Remove(this);
			up = null;
		}

		public Transform FindChild(string name) { return Find(name); }

		/// <summary>A child by name or a path "a/b/c" of children, inactive ones included.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null)
					break;
			return t;
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
