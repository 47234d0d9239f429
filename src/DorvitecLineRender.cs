using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
/// <summary>
/// Script to generate meshes that simulate lines
/// The meshes can then be stylized using materials
/// </summary>
public class DorvitecLineRender : MonoBehaviour 
{
	/// <summary>
	/// a private structure used for keeping track of the line segments
	/// </summary>
	private struct LineSegment 
	{
		public Vector3 start, end;
		public LineSegment(Vector3 _start, Vector3 _end)
		{
			start = _start;
			end = _end;
		}
		/// <summary>
		/// Calculates the length of the segment between the points
		/// </summary>
		public float GetLength()
		{
			return Mathf.Sqrt((end.x - start.x) * (end.x - start.x) + (end.y - start.y) * (end.y - start.y));
		}
		/// <summary>
		/// Calculates the angle between the start and end
		/// </summary>
		public float GetAngle()
		{
			float y = end.y - start.y;
			float x = end.x - start.x;
			
			return Mathf.Atan2(y, x);
		}
	}
	/// <summary>
	/// A list of vector3 that represent the points for lines to be drawn through to form a chain
	/// </summary>
	public List<Vector3> VerticePositions;
	/// <summary>
	/// the width of the line to be drawn
	/// </summary>
	public float Width = 1;
	/// <summary>
	/// lifetime of the line in seconds, 
	/// if <= 0 line will not be destroyed
	/// </summary>
	public float LineLifetime;
	
	private System.Collections.Generic.List<LineSegment> _segments;
	private Mesh _mesh;
	private float _startTime;
	
	void Start()
	{
		_segments = new System.Collections.Generic.List<LineSegment>();
		
		for (int i = 0; i < VerticePositions.Count - 1; ++i)
		{
			_segments.Add(new LineSegment(VerticePositions[i], VerticePositions[i + 1]));
		}
		
		BuildMesh();
	}
	/// <summary>
	/// Builds the mesh used for the line renderer, which the meshrenderer can then use for creating
	/// the actual visible line on screen based on the material associated with it
	/// </summary>
	private void BuildMesh()
	{
		//4 vertices per line segment
		//2 triangles per line segment
		Vector3[] vertices = new Vector3[_segments.Count * 4];
		//6 indices per line segment ( 2 triangles )
		int[] meshIndices = new int[_segments.Count * 6];
		//normals, every vertex of the plane has the same normal in this case perpendicular to the plane itself
		Vector3[] normals = new Vector3[_segments.Count * 4];
		//texture coordinates are defined so we have the ability to add UV animations to the line renderer
		Vector2[] uv = new Vector2[_segments.Count * 4];
		
		//this builds the vertices and normals and uv coords for each line segment
		for (int i = 0; i < _segments.Count; ++i)
		{
			vertices[i * 4] = new Vector3(_segments[i].GetLength() + Width / 2, -Width / 2, -1);
			vertices[i * 4 + 1] = new Vector3(_segments[i].GetLength() + Width / 2, Width / 2, -1);
			vertices[i * 4 + 2] = new Vector3(-Width / 2, -Width / 2, -1);
			vertices[i * 4 + 3] = new Vector3(-Width / 2, Width / 2, -1);
			
			normals[i * 4] = Vector3.forward;
			normals[i * 4 + 1] = Vector3.forward;
			normals[i * 4 + 2] = Vector3.forward;
			normals[i * 4 + 3] = Vector3.forward;
			
			uv[i * 4] = new Vector2(0, 1);
			uv[i * 4 + 1] = new Vector2(1, 1);
			uv[i * 4 + 2] = new Vector2(1, 0);
			uv[i * 4 + 3] = new Vector2(0, 0);
			//This little section that follows adjusts each of the vertices we just added in the uber expensive way.
			for(int o = 0; o < 4; o++)
			{
				//get the x and y of the vertices
				float x = vertices[i*4+o].x;
				float y = vertices[i*4+o].y;
				//perform linear transformation using the angle of the relative lines to adjust the verts to fit the angle we need
				vertices[i*4+o].x = x * Mathf.Cos(_segments[i].GetAngle()) - y * Mathf.Sin(_segments[i].GetAngle());
				vertices[i*4+o].y = x * Mathf.Sin(_segments[i].GetAngle()) + y * Mathf.Cos(_segments[i].GetAngle());
				//offset the vertex so it actually starts at the desired point.
				vertices[i*4+o].x += _segments[i].start.x;
				vertices[i*4+o].y += _segments[i].start.y;
			}
		}
		//adds the indices for the mesh to be created
		for (int o = 0; o < _segments.Count; ++o)
		{
			int baseIndex = o * 6;
			int n = o * 4;
			meshIndices[baseIndex + 0] = n + 0;
			meshIndices[baseIndex + 1] = n + 2;
			meshIndices[baseIndex + 2] = n + 3;
			
			meshIndices[baseIndex + 3] = n + 0;
			meshIndices[baseIndex + 4] = n + 3;
			meshIndices[baseIndex + 5] = n + 1;
		}
		
		_mesh = new Mesh();
		_mesh.vertices = vertices;
		_mesh.triangles = meshIndices;
		_mesh.normals = normals;
		_mesh.uv = uv;


		GetComponent<MeshFilter>().mesh = _mesh;

		_startTime = Time.realtimeSinceStartup;
		
	}
	
	void Update()
	{
		//destroy line if it should not live forever
		if (LineLifetime > 0 && Time.realtimeSinceStartup - _startTime > LineLifetime)
		{
			Destroy(gameObject);
		}
	}
	
	void OnDestroy()
	{
		//the mesh made in Start is not freed with the object
		Destroy(_mesh);
	}
}
