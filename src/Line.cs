/*
 * Draws a straight segment as a four-vertex quad: the constructor takes a tile's mesh and hides
 * it, and LineUpdate moves the vertices to span two points.
 */
using UnityEngine;


public class Line
{
	public GameObject LineGO;
	public bool LineActive;
	public Vector3 LinePos0, LinePos1;
	public Mesh LineMesh;
	public Vector3[] LineVertices;
	public int LineIndx;
	public float lineLarge;
	
	public Line (int LineIndx)
	{
		this.LineIndx = LineIndx;
		
		LineGO = Main.CreateTile ("Line"+LineIndx, 0.5f, 0.5f, 0);
		LineMesh = LineGO.GetComponent<MeshFilter> ().mesh;
		LineVertices = LineMesh.vertices;
		LineGO.renderer.material = new Material (Shader.Find ("Unlit/Transparent"));
		
		LineGO.renderer.material.mainTexture = (Texture)Resources.Load ("Line");
		LineActive = false;
		LineGO.active = false;
		lineLarge = 0.1f;
	}

	public void LineUpdate (Vector3 LinePos0, Vector3 LinePos1)
	{
		// (-delta.y, delta.x) is perpendicular to the segment, so the quad is 2 * lineLarge wide:
		// from (0,0) to (0,-15) with lineLarge 0.1 the corners are (-0.1,0), (0.1,0), (-0.1,-15),
		// (0.1,-15).
		Vector3 delta = (LinePos0 - LinePos1).normalized*lineLarge;
		LineVertices [0] = LinePos0 + new Vector3 (-delta.y, delta.x, 0); 
		LineVertices [1] = LinePos0 + new Vector3 (+delta.y, -delta.x, 0); 
		LineVertices [2] = LinePos1 + new Vector3 (-delta.y, delta.x, 0); 
		LineVertices [3] = LinePos1 + new Vector3 (+delta.y, -delta.x, 0);
		LineMesh.vertices = LineVertices;
	}
}
