/*
 * Moves a handle along the segment from pointA to pointB, storing its place as a 0..1 fraction.
 * While a left press is held, the pointer is projected onto the segment to set the target
 * fraction. With moveHandleSpeed 0 the handle jumps to the target; with a positive speed it eases
 * toward desiredHandlePerc every frame, so other code can also move it by setting that field.
 */
using UnityEngine;

namespace Buttons2D {
public class Button2DR_Slider : Button2DResponse
{
	public Transform pointA;
	public Transform pointB;
	public Transform sliderHandle;
	public float moveHandleSpeed;
	public Camera parentCam;

	protected bool sliding = false;

	/// <summary>
	/// The target fraction. handlePerc is where the handle is actually drawn.
	/// </summary>
	public float desiredHandlePerc;
	protected float handlePerc;
	public float sliderPercentage { get { return handlePerc; } }
	
	void Start () {
		if(parentCam == null) parentCam = Camera.main;
	}

	public override void OnLeftClick () {
		sliding = true;
	}

	public override void OnLeftClickUp () {
		sliding = false;
	}
	
	void Update () {
		SliderUpdate();
	}

	protected void SliderUpdate () {
		Vector3 direction = pointB.position - pointA.position;
		
		if(sliding) {
			//see where the mouse is, calculate the point along the line
			//that the mouse is closest to
			Vector3 cursor = Vector3.zero;

			PlatformType p = GameUtility.GetPlatform();
			switch(p) {
			case PlatformType.PC: cursor = parentCam.ScreenToWorldPoint(Input.mousePosition); break;
			// On mobile, the button's tracked touch gives the pointer position.
			case PlatformType.Mobile: cursor = parentCam.ScreenToWorldPoint(button.touch.position); break;
			}
			
			desiredHandlePerc = PointToLinePercentage(pointA.position, pointB.position, cursor);
			
			//if nothing is assigned to move, just assign the handles position directly
			if(moveHandleSpeed == 0) {
				handlePerc = desiredHandlePerc;
				sliderHandle.position = pointA.position + direction*handlePerc;
			}
		}
		if(moveHandleSpeed > 0) {
			// Example: a speed of 10 at 60 fps closes about a sixth of the remaining gap each
			// frame.
			handlePerc = Mathf.Lerp(handlePerc, desiredHandlePerc, Time.deltaTime*moveHandleSpeed);
			sliderHandle.position = pointA.position + direction*(handlePerc);
		}
	}

	public static float PointToLinePercentage (Vector3 A, Vector3 B, Vector3 P) {
		Vector3 AB = B - A;
		float ab2 = AB.sqrMagnitude;
		Vector3 AP = P - A;
		// Q is P projected onto the infinite line. A Q farther than the segment length from B lies
		// beyond A, so it snaps to A; one farther from A snaps to B. Example: A (0,0), B (4,0), P
		// (1,3) gives Q (1,0) and a result of 0.25.
		Vector3 Q = P - (AP - AB*(Vector3.Dot(AP, AB)/ab2));
		if((Q - B).sqrMagnitude > ab2) Q = A;
		else if((Q - A).sqrMagnitude > ab2) Q = B;
		
		return (Q - A).magnitude / AB.magnitude;
	}

	/// <summary>
	/// Sets the target and the current fraction together, so the handle jumps with no easing.
	/// </summary>
	public void SetSliderPosition (float percentage) {
		Vector3 direction = pointB.position - pointA.position;
		desiredHandlePerc = percentage;
		handlePerc = percentage;
		sliderHandle.position = pointA.position + direction*handlePerc;
	}
}

}
