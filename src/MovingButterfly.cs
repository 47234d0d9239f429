/*
 * Shows a matched pair of butterflies joining. Start builds a line mesh through _pathPoints, each
 * offset by 48 units scaled by MobileScale. Update animates both sprites and moves the second
 * butterfly point by point along the path. At the last point it plays the combine sound, returns
 * both butterflies to their pool, spawns the completed butterfly for butterflyType near the first
 * one and destroys itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MovingButterfly : MonoBehaviour {
	public List<Vector3> _pathPoints;
	public Transform butterFly1;
	public Transform butterFly2;
	public int butterflyType;
	public GameBoard gameBoard;
	
	private Butterfly butterFly1Script;
	private Butterfly butterFly2Script;
	private int curIndex;
	
	private DorvitecLineRender lineRenderer;
	public Material lineMaterial;

	void Start () {
		butterFly1Script = butterFly1.GetComponent<Butterfly>();
		butterFly2Script = butterFly2.GetComponent<Butterfly>();
		
		lineRenderer = gameObject.AddComponent<DorvitecLineRender>();

		List<Vector3> verticePositions = new List<Vector3>();
		foreach (Vector3 pPoint in _pathPoints) {
			verticePositions.Add(pPoint + new Vector3(48.0f * gameBoard.MobileScale, -48.0f * gameBoard.MobileScale));
		}
		
		lineRenderer.VerticePositions = verticePositions;
		lineRenderer.Width = 10;
		
		GetComponent<Renderer>().material = lineMaterial;
		GetComponent<Renderer>().sortingOrder = 15;
	}
	
	// Update is called once per frame
	void Update () {
		butterFly1Script.RenderAnimationFrame();
		butterFly2Script.RenderAnimationFrame();
		
		butterFly2.transform.position = Vector3.MoveTowards(butterFly2.transform.position, _pathPoints[curIndex], Time.deltaTime * 500.0f);
		// Exact equality works because MoveTowards returns the target itself once it is within one
		// step.
		if (butterFly2.transform.position == _pathPoints[curIndex]) {
			curIndex++;
			if (curIndex == _pathPoints.Count) {
				gameBoard.butterflyCombine.Play();
				butterFly1Script.RemovePoolObject();
				butterFly2Script.RemovePoolObject();
				Instantiate(gameBoard.butterflyCompletedTypes[butterflyType], 
				            butterFly1.transform.position + new Vector3(48.0f * gameBoard.MobileScale, -48.0f * gameBoard.MobileScale, -1), 
				            Quaternion.identity);
				Destroy(transform.gameObject);
			}
		}
	}
}
