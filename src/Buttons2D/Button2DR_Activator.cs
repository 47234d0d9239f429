/*
 * Runs Activations on button events. A left-click release locks the manager's input until its
 * activation reports completion, then unlocks it. Hover on and hover off trigger activations with
 * no completion callback.
 */
using UnityEngine;
using Activators;

namespace Buttons2D {
public class Button2DR_Activator : Button2DResponse
{
	public Activation activateOnClick;
	public Activation activateOnHover;
	public Activation activateOnHoverOff;
	
	public override void OnLeftClickUp () {
		if(activateOnClick.activator != null) {
			Button2DManager.LockInput();
			activateOnClick.Activate(OnActivationComplete);
		}
	}

	protected virtual void OnActivationComplete (Activator activator) {
		Button2DManager.UnlockInput();
	}

	public override void OnHover () {
		if(activateOnHover != null)
			activateOnHover.Activate(null);
	}

	public override void OnHoverOff () {
		if(activateOnHoverOff != null)
			activateOnHoverOff.Activate(null);
	}
}

}
