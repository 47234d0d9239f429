/*
 * Stand-in for Unity's Component, MonoBehaviour and Transform. A Transform keeps local position,
 * rotation and scale; world values follow its parents.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	/// <summary>
	/// There is no enabled flag here, so a behaviour stops getting messages only when its object is
	/// deactivated or it is destroyed, unlike Unity, where disabling the component is enough.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
	}

	public class Transform : Component
	{
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;
		Transform _parent;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return _localRotation; }
			set { _localRotation = value; }
		}

		public Vector3 localScale
		{
			get { return _localScale; }
			set { _localScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return _localRotation.eulerAngles; }
			set { _localRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Multiplies the scales axis by axis and ignores the parents' rotations, which Unity's
		/// lossyScale takes into account under a rotated, unevenly scaled parent.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
		}

		public Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				Attach(value);
				position = p;
				rotation = r;
				Vector3 ps = _parent == null ? Vector3.one : _parent.lossyScale;
				_localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		// Sets the parent without keeping world values; a child of an asset is an asset.
		internal void Attach(Transform newParent)
		{
			if (_parent != null)
			{
				_parent.children.Remove(this);
			}
			_parent = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				if (newParent.gameObject.isAsset)
				{
					Host.MakeAsset(gameObject);
				}
			}
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = _localPosition + _localRotation * Vector3.Scale(_localScale, point);
			return _parent == null ? p : _parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = (_parent == null ? point : _parent.InverseTransformPoint(point)) - _localPosition;
			p = Quaternion.Inverse(_localRotation) * p;
			return new Vector3(p.x / _localScale.x, p.y / _localScale.y, p.z / _localScale.z);
		}
	}
}
