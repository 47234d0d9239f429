/*
 * Shows flashSprite at full opacity on each left-click release, then fades it out linearly over
 * flashTime seconds. The sprite starts hidden.
 */
using UnityEngine;

namespace Buttons2D {
public class Button2DR_ClickFlash : Button2DResponse
{
	//assigned in-editor
	public SpriteRenderer flashSprite;
	public float flashTime;
	
	protected override void ButtonResponseAwake () {
		base.ButtonResponseAwake();

		Color c = flashSprite.color;
		c.a = 0;
		flashSprite.color = c;
	}

	public override void OnLeftClickUp () {
		Color c = flashSprite.color;
		c.a = 1f;
		flashSprite.color = c;
	}

	void Update () {
		Color c = flashSprite.color;
		if(c.a > 0) {
			// Example: with flashTime 0.5 at 60 fps, alpha drops by about 0.033 per frame and
			// reaches 0 after 30 frames.
			c.a = Mathf.Max(0, c.a - Time.deltaTime/flashTime);
			flashSprite.color = c;
		}
	}
}

}
