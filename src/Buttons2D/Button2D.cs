/*
 * A 2D button component that registers itself with the shared Button2DManager on Awake and
 * unregisters on destroy. The manager's per-frame input pass calls its hover, touch and click
 * methods, which update the button's state and pass each event to every attached Button2DResponse
 * in list order. Hover is kept alive by a frame countdown that Update decrements, so a button that
 * stops being re-hovered fires OnHoverOff. A held click can also expire after the manager's
 * timeout. While the object is inactive or locked, the input methods return early.
 */
using UnityEngine;
using Buttons2D;
using System.Collections.Generic;

namespace Buttons2D
{
public class Button2D : MonoBehaviour
{
	/// <summary>
	/// Set in Awake from the first Collider2D on this object or a child. The manager skips a button
	/// whose collider is null.
	/// </summary>
	[HideInInspector] public Collider2D buttonCollider;

	public bool stopOnHoverOff = true;
	public bool useClickTimeOut = true;

	/// <summary>
	/// Among the buttons under one pointer, only those with the highest depth get hover and press
	/// calls. All buttons tied at that depth get them.
	/// </summary>
	public int collisionDepth = 0;

	#region Readonly Variables
	public Touch touch { get { return currentTouch; } }
	public bool isTouchedDown { get { return touchDown;}}
	public bool locked { 
		get { return lockedButton; }
		set {
			if(value)
				LockButton();
			else
				UnlockButton();
		}
	}
	public bool hoverOver { get { return hoveringOver > 0; } }
	public bool clicked { get { return clickedDown; } }
	protected bool inputPrevented { get { return !gameObject.activeSelf || locked; } }
	#endregion

	#region Protected Variables
	protected Touch currentTouch;
	protected bool touchDown; //is the touch done yet
	protected List<Button2DResponse> responses;
	
	protected bool lockedButton;
	/// <summary>
	/// Frames of hover left. Each hover sets it to 2 and each Update subtracts 1. With 1 instead of
	/// 2, hover would drop off every frame whenever Update runs after the manager's input pass.
	/// </summary>
	protected int hoveringOver;
	protected bool clickedDown;
	/// <summary>
	/// Seconds left before a held click is cleared. It only counts down while clickedDown is set.
	/// </summary>
	protected float buttonClickTimeOut = 0;
	#endregion
	
	#region Initialization Functions
	void Awake () {
		ButtonAwake();
	}
	
	protected void ButtonAwake () {
		buttonCollider = gameObject.GetComponentInChildren<Collider2D>();
		Button2DManager.AddButton(this);

		// Keeps any list that an earlier AddResponse call already created.
		if(responses == null) responses = new List<Button2DResponse>();
	}

	void OnDestroy () {
		ButtonDestroy();
	}

	protected void ButtonDestroy () {
		Button2DManager.RemoveButton(this);
	}
	#endregion

	void Update () {
		ButtonUpdate();
	}

	protected void ButtonUpdate () {
		//check if this button should still be considered hovered
		if(hoveringOver > 0) {
			// Example: hovered in frame N (2), decremented to 1. If it is not re-hovered in frame
			// N+1, it reaches 0 and OnHoverOff fires.
			hoveringOver -= 1;

			//hover just dropped off of the button
			if(hoveringOver <= 0) {
				// Cancels the press when the pointer leaves, so a later release will not fire
				// OnLeftClickUp.
				if(stopOnHoverOff) {
					clickedDown = false;
					touchDown = false;
				}
				OnHoverOff ();
			}
		}

		//check if click timed out
		if(clickedDown && buttonClickTimeOut > 0) {
			// Example: a timeout of 0.5 at 60 fps clears the press after about 30 frames. No
			// release callback fires.
			buttonClickTimeOut -= Time.deltaTime;
			if(buttonClickTimeOut <= 0) {
				touchDown = false;
				clickedDown = false;
			}
		}
	}
	
	#region Response Functions
	public void AddResponse (Button2DResponse response) {
		if(responses == null) responses = new List<Button2DResponse>();		
		// Duplicates are ignored, so each response gets one call per event.
		if(!responses.Contains(response)) responses.Add(response);
	}

	public void RemoveResponse (Button2DResponse response) {
		if(responses.Contains(response)) responses.Remove(response);
	}
	#endregion
	
	/**********************************************************
	 * Button State Functions
	 **********************************************************/
	#region Button State Functions
	public void LockButton () {
		// Callbacks fire only on a real change, so repeated lock or unlock calls are silent.
		if(!lockedButton) {
			lockedButton = true;
			OnLock();
		}
	}

	public void UnlockButton () {
		if(lockedButton) {
			lockedButton = false;
			OnUnlock();
		}
	}

	public void HoverOver () {
		if(inputPrevented) return;

		//hover was off before
		bool onHover = hoveringOver <= 0;
		hoveringOver = 2;

		if(onHover)
			OnHover();
	}

	public void HoverTouchOver (Touch t) {
		if(inputPrevented) return;
		//the moddified touch as the same as the base touch for dragging
		if(touchDown && t.fingerId != currentTouch.fingerId) {
			return;
		}

		//hover was off before
		bool onHover = hoveringOver <= 0;
		hoveringOver = 2;

		if(onHover) //check if we should activate the hover effect
			OnHover();
	}

	public void TouchDown (Touch t) {
		if(inputPrevented) return;

		if(!touchDown) {
			// Only the first finger to touch down is tracked. Later fingers are ignored until that
			// one is released.
			currentTouch = t;
			touchDown = true;
			clickedDown = true;
			if(useClickTimeOut) buttonClickTimeOut = Button2DManager.manager.buttonClickTimeOut;
			OnLeftClick();
		}
	}

	public void UpdateTouch (Touch t) {
		// The manager calls this for every touch on every button. Only the tracked finger replaces
		// the stored touch.
		if(currentTouch.fingerId == t.fingerId) {
			currentTouch = t;
		}
	}

	public void TouchUp (Touch t) {
		if(inputPrevented) return;

		// A release by a different finger does not end the press. Setting hoveringOver to 0 skips
		// OnHoverOff, and the next hover fires OnHover again.
		if(touchDown && t.fingerId == currentTouch.fingerId) {
			touchDown = false;
			clickedDown = false;
			hoveringOver = 0;
			OnLeftClickUp();
		}
	}

	public void LeftClickedDown () {
		if(inputPrevented) return;

		// Unlike TouchDown, there is no already-pressed check. Every mouse press restarts the
		// timeout and fires OnLeftClick.
		if(useClickTimeOut) buttonClickTimeOut = Button2DManager.manager.buttonClickTimeOut;
		clickedDown = true;
		OnLeftClick();
	}

	public void LeftClickedUp () {
		if(inputPrevented) return;

		// The manager calls this on every button at mouse-up. Only a press that has not timed out
		// or been cancelled by hover-off fires the release.
		if(clickedDown) {
			clickedDown = false;
			OnLeftClickUp();
		}
	}

	public void RightClickedDown () {
		if(inputPrevented) return;

		if(useClickTimeOut) buttonClickTimeOut = Button2DManager.manager.buttonClickTimeOut;
		clickedDown = true;
		OnRightClick();
	}
	
	public void RightClickedUp () {
		if(inputPrevented) return;

		// Right and left presses share the clickedDown flag.
		if(clickedDown) {
			clickedDown = false;
			OnRightClickUp();
		}
	}
	
	/// <summary>
	/// Fires only the release callbacks, with no press. It checks the lock but not whether the
	/// object is active.
	/// </summary>
	public void OnKeyTrigger() {
		if(locked) return;
		OnLeftClickUp();
	}
	#endregion
	
	/**********************************************************
	 * Response Callback Functions
	 **********************************************************/
	#region Response Callback Functions
	protected void OnLock () {
		// Each callback helper walks the responses in list order and skips null entries.
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnLock();
		}
	}
	
	protected void OnUnlock () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnUnlock();
		}
	}
	
	protected void OnHover () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnHover();
		}
	}
	
	protected void OnHoverOff () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnHoverOff();
		}
	}
	
	protected void OnLeftClick () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnLeftClick();
		}
	}

	protected void OnLeftClickUp () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnLeftClickUp();
		}
	}

	protected void OnRightClick () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnRightClick();
		}
	}

	protected void OnRightClickUp () {
		if(responses == null) return;
		for(int i=0; i < responses.Count; i+= 1) {
			Button2DResponse r = responses[i];
			if(r != null) r.OnRightClickUp();
		}
	}
	#endregion
}

}
