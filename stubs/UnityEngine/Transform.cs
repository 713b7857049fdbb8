// Stand-in for Unity's Transform: a position, rotation and scale relative to a parent, with the world
// values worked out through the parents as Unity does. Part of the UnityEngine stand-in (see Object.cs).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				// As in Unity, the object keeps where it stands in the world when it changes parent.
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentKeepLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get
			{
				return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * Vector3.Scale(m_Parent.lossyScale, localPosition);
			}
			set
			{
				if (m_Parent == null)
				{
					localPosition = value;
				}
				else
				{
					Vector3 local = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
					Vector3 scale = m_Parent.lossyScale;
					localPosition = new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
				}
			}
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		internal Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
		}

		/// <summary>Moves the object along its own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		/// <summary>The direct child of that name, or null.</summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in m_Children)
			{
				if (child.gameObject.name == name)
				{
					return child;
				}
			}
			return null;
		}

		internal void SetParentKeepLocal(Transform value)
		{
			if (m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = value;
			if (value != null)
			{
				value.m_Children.Add(this);
			}
		}

		private static float Divide(float value, float by)
		{
			return by == 0f ? 0f : value / by;
		}
	}
}
