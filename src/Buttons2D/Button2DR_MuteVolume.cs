/*
 * Toggles a volume group's muted flag on each left-click release. It swaps the sibling sprite
 * response to offSprites when muted, or back to its defaultSprites, and refreshes it each time.
 * Awake applies the group's current state so the visuals match from the start.
 */
using UnityEngine;

namespace Buttons2D {
public class Button2DR_MuteVolume : Button2DResponse
{
	public GameSounds.VolumeGroup volumeGroup;
	public Button2DR_Sprite buttonSpriteRenderer;
	
	//assigned in-editor
	public ButtonSprites offSprites;

	protected override void ButtonResponseAwake () {
		base.ButtonResponseAwake();

		// Falls back to a Button2DR_Sprite on the same object.
		if(buttonSpriteRenderer == null)
			buttonSpriteRenderer = gameObject.GetComponent<Button2DR_Sprite>();

		if(volumeGroup.muted) {
			Mute();
		} else {
			UnMute();
		}
	}

	public override void OnLeftClickUp () {
		base.OnLeftClickUp();
		if(volumeGroup.muted) {
			UnMute();
		} else {
			Mute();
		}
	}

	protected void Mute () {
		volumeGroup.muted = true;
		buttonSpriteRenderer.sprites = offSprites;
		buttonSpriteRenderer.RefreshVisuals();
	}

	protected void UnMute () {
		volumeGroup.muted = false;
		buttonSpriteRenderer.sprites = buttonSpriteRenderer.defaultSprites;
		buttonSpriteRenderer.RefreshVisuals();
	}

}

}
