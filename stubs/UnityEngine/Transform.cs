// Stand-in for Unity's UnityEngine, not Unity: Transform and RectTransform. World position is the
// parent's position plus the local position scaled by the parent's scale; rotations are Euler angles.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		internal Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : Quaternion.Euler(_parent.rotation.eulerAngles + localRotation.eulerAngles); }
			set { localRotation = _parent == null ? value : Quaternion.Euler(value.eulerAngles - _parent.rotation.eulerAngles); }
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = Quaternion.Euler(localRotation.eulerAngles + new Vector3(x, y, z));
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			if (ReferenceEquals(newParent, _parent)) return;
			bool was = gameObject.live;
			Vector3 world = position, scale = lossyScale;
			Quaternion rot = rotation;
			if ((object) _parent == null) Engine.roots.RemoveAll(r => ReferenceEquals(r, gameObject));
			else _parent.children.RemoveAll(t => ReferenceEquals(t, this));
			_parent = newParent;
			if ((object) _parent == null) Engine.roots.Add(gameObject);
			else _parent.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
				rotation = rot;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				localScale = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
			}
			Engine.liveChanged(gameObject, was);
		}

		/// <summary>
		/// This stub matches only a direct child's exact name, so a path with slashes finds
		/// nothing. Unity's Find follows such a path down the hierarchy.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
