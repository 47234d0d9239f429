/*
 * Plays an optional sound for hover on, hover off, click down and click up. Right-click press and
 * release reuse the click sounds only when soundRightClick is set. Any sound left unassigned is
 * skipped.
 */
using UnityEngine;

namespace Buttons2D {
public class Button2DR_Sound : Button2DResponse
{
	//assigned in-editor
	public GameSounds.GameSound onHoverOverSound;
	public GameSounds.GameSound onHoverOffSound;
	public GameSounds.GameSound onClickDownSound;
	public GameSounds.GameSound onClickUpSound;
	public bool soundRightClick;

	public override void OnHover () {
		if(onHoverOverSound != null) 
			onHoverOverSound.Play();
	}

	public override void OnHoverOff () {
		if(onHoverOffSound != null)
			onHoverOffSound.Play();
	}

	public override void OnLeftClick () {
		if(onClickDownSound != null)
			onClickDownSound.Play();
	}

	public override void OnLeftClickUp () {
		if(onClickUpSound != null)
			onClickUpSound.Play();
	}

	public override void OnRightClick () {
		if(soundRightClick && onClickDownSound != null)
			onClickDownSound.Play();
	}

	public override void OnRightClickUp () {
		if(soundRightClick && onClickUpSound != null)
			onClickUpSound.Play();
	}
}

}
