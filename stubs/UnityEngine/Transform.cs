// Stand-in for Unity's Transform: the world position is the parent's position plus localPosition
// (the parent's rotation and scale are not applied); the rotation holds Euler angles.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}
}
