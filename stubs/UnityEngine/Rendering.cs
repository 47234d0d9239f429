/*
 * Stand-in for Unity's orthographic Camera, renderers, sprites, materials, meshes, colliders and
 * GeometryUtility. Nothing is drawn; projections, bounds, raycasts, overlaps and frustum tests are
 * computed for real. A sprite is a blank placeholder with a name and a pixel size, one pixel a unit.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		public static Camera main
		{
			get
			{
				// Returns the first camera found, whatever its tag. Unity's Camera.main returns
				// the first enabled camera tagged MainCamera.
				Camera[] cameras = FindObjectsOfType<Camera>();
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect, (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}

		// For the host, which prints where things are on the screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}

	public static class GeometryUtility
	{
		// Left, right, bottom, top, near and far, each facing into the view.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Transform t = camera.transform;
			Vector3 right = t.rotation * new Vector3(1, 0, 0);
			Vector3 up = t.rotation * Vector3.up;
			Vector3 forward = t.rotation * Vector3.forward;
			float halfHeight = camera.orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Plane[]
			{
				new Plane(right, t.position - right * halfWidth),
				new Plane(-right, t.position + right * halfWidth),
				new Plane(up, t.position - up * halfHeight),
				new Plane(-up, t.position + up * halfHeight),
				new Plane(forward, t.position + forward * camera.nearClipPlane),
				new Plane(-forward, t.position + forward * camera.farClipPlane)
			};
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane plane in planes)
			{
				Vector3 e = bounds.extents;
				Vector3 farthest = bounds.center + new Vector3(plane.normal.x >= 0 ? e.x : -e.x, plane.normal.y >= 0 ? e.y : -e.y, plane.normal.z >= 0 ? e.z : -e.z);
				if (plane.GetDistanceToPoint(farthest) < 0)
				{
					return false;
				}
			}
			return true;
		}
	}

	public class Sprite : Object
	{
		public Rect rect;

		public Sprite(string name, float width, float height)
		{
			this.name = name;
			rect = new Rect(0, 0, width, height);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector3[] normals;
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
		[SerializeField]
		Material sharedMaterial;
		bool ownMaterial;

		// As in Unity, reading it gives this renderer a material of its own.
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownMaterial = true;
			}
		}

		public virtual Bounds bounds
		{
			// Gives a box of zero size at the transform's position. A Unity MeshRenderer reports
			// the world bounds of its mesh instead.
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				// Rotation is ignored here. Unity's world bounds grow to enclose a rotated sprite.
				Vector3 size = sprite == null ? Vector3.zero : new Vector3(sprite.rect.width * Math.Abs(scale.x), sprite.rect.height * Math.Abs(scale.y), 0);
				return new Bounds(transform.position, size);
			}
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float[] origin = { o.x, o.y, o.z };
			float[] direction = { d.x, d.y, d.z };
			float[] min = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
			float[] max = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (direction[i] == 0)
				{
					if (origin[i] < min[i] || origin[i] > max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[i] - origin[i]) / direction[i];
				float t2 = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0 || near > maxDistance)
			{
				return false;
			}
			hitInfo.point = ray.GetPoint(near);
			hitInfo.collider = this;
			return true;
		}
	}

	public abstract class Collider2D : Component
	{
		public abstract bool OverlapPoint(Vector2 point);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return gameObject.activeInHierarchy && Math.Abs(local.x - offset.x) <= size.x / 2 && Math.Abs(local.y - offset.y) <= size.y / 2;
		}
	}
}
