/*
 * While the button is hovered, nudges a slider's target fraction each frame, clamped to 0..1. On
 * PC the scroll wheel drives it; on other platforms the tracked touch's vertical movement does.
 */
using UnityEngine;

namespace Buttons2D {
public class Button2DR_ScrollField : Button2DResponse
{
	public Button2DR_Slider adjustSlider;

	public float wheelStrength;
	public float touchStrength;
	
	void Update () {
		ScrollFieldUpdate();
	}

	protected void ScrollFieldUpdate () {
		switch(GameUtility.GetPlatform()) {
		case PlatformType.PC: PCScrollingUpdate();break;
		default: TouchScrollingUpdate(); break;
		}
	}

	protected void PCScrollingUpdate () {
		if(button.hoverOver) {
			// The value is negated, so scrolling the wheel up moves the target toward 0 (pointA).
			float wheelValue = -Input.GetAxis("Mouse ScrollWheel")*wheelStrength;
			adjustSlider.desiredHandlePerc = Mathf.Clamp(adjustSlider.desiredHandlePerc + wheelValue*Time.deltaTime, 0, 1); }
	}

	protected void TouchScrollingUpdate () {
		if(button.hoverOver && touchStrength != 0) {
			// Dividing by screen height makes the amount independent of resolution. Example: 100
			// px on a 1000 px screen with strength 2 gives 0.2, then scaled by deltaTime.
			float touchValue = (button.touch.deltaPosition.y/Screen.height)*touchStrength;
			adjustSlider.desiredHandlePerc = Mathf.Clamp(adjustSlider.desiredHandlePerc + touchValue*Time.deltaTime, 0, 1);
		}
	}

}

}
