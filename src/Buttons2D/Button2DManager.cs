using UnityEngine;
using Buttons2D;
using System.Collections.Generic;

namespace Buttons2D
{
public class Button2DManager : MonoBehaviour
{
	//Accessable Variable for easy referencing
	public static Button2DManager manager;

	public static List<Button2D> buttons;
	protected static List<Button2D> addButtons;
	protected static List<Button2D> removeButtons;

	public bool lockInput = false;

	public float buttonClickTimeOut;

	public List<Vector2> mousePos;

	protected List<Camera> checkCameras;
	protected List<Button2D> checkButtons;
	
	void Awake () {
		if(manager == null) {
			manager = this;
			DontDestroyOnLoad(gameObject);

			mousePos = new List<Vector2>();
			ReinitCheckCameras();

			if(buttons == null) buttons = new List<Button2D>();
			if(addButtons == null) addButtons = new List<Button2D>();
			if(removeButtons == null) removeButtons = new List<Button2D>();
		} else {
			Destroy(gameObject);
		}
	}

	public static void AddButton (Button2D button) {
		if(addButtons == null) addButtons = new List<Button2D>();
		if(buttons == null) buttons = new List<Button2D>();
		if(!addButtons.Contains(button) && !buttons.Contains(button)) addButtons.Add(button);
	}

	public static void RemoveButton (Button2D button) {
		if(removeButtons == null) removeButtons = new List<Button2D>();
		if(buttons == null) buttons = new List<Button2D>();
		if(!removeButtons.Contains(button)) removeButtons.Add(button);
	}

	public static void LockInput () {
		manager.lockInput = true;
	}

	public static void UnlockInput () {
		manager.lockInput = false;
	}

	void OnLevelWasLoaded (int level) {
		ReinitCheckCameras();
	}

	protected void ReinitCheckCameras () {
		checkCameras = new List<Camera>();
		Camera[] possibleCams = FindObjectsOfType<Camera>();
		for(int i=0; i < possibleCams.Length; i+=1) {
			checkCameras.Add(possibleCams[i]);
		}
	}
	
	void Update () {
		UpdateButtonInput();
	}

	protected void UpdateButtonInput () {
		AddRemoveButtons();

		if(!lockInput) {
			PlatformType p = GameUtility.GetPlatform();
			switch(p) {
			case PlatformType.PC: PCInput(); break;
			case PlatformType.Mobile: TouchInput(); break;
			}
		}
	}

	protected void PCInput () {
		mousePos = new List<Vector2>();
		for(int i=0; i < checkCameras.Count; i+=1) {
			if(checkCameras[i] != null)
				mousePos.Add(checkCameras[i].ScreenToWorldPoint(Input.mousePosition));
		}

		checkButtons = new List<Button2D>();
		int maxDepth = int.MinValue;
		for(int i=0; i < buttons.Count; i+=1) {
			Button2D b = buttons[i];

			//quick check: is the collider active and the object active
			if(b.buttonCollider != null && b.gameObject.activeSelf && b.collisionDepth >= maxDepth) {
				//quick check done, get ready for full check
				for(int j=0; j < mousePos.Count; j+=1) {
					if(b.buttonCollider.OverlapPoint(mousePos[j])) {
						//check to see if another button already overlaps
						if(b.collisionDepth > maxDepth) {
							checkButtons = new List<Button2D>();
							maxDepth = b.collisionDepth;
						}
						checkButtons.Add(b);
						break;
					}
				}
			}
			//cehck for lift click off for all buttons
			if(Input.GetMouseButtonUp(0))
				b.LeftClickedUp();
			if(Input.GetMouseButtonUp(1))
				b.RightClickedUp();
		}
		//PC: Hover Over, Left Click Down, and Right Click Down
		for(int i=0; i < checkButtons.Count; i+=1) {
			Button2D b = checkButtons[i];
			b.HoverOver();
			if(Input.GetMouseButtonDown(0))
				b.LeftClickedDown();
			if(Input.GetMouseButtonDown(1))
				b.RightClickedDown();
		}
	}

	protected void TouchInput () {
		foreach(Touch t in Input.touches) { //loop through the touch input
			List<Vector2> tPosList = new List<Vector2>();
			for(int i=0; i < checkCameras.Count; i+=1) {
				if(checkCameras[i] != null)
					tPosList.Add(checkCameras[i].ScreenToWorldPoint(t.position));
			}
		
			checkButtons = new List<Button2D>();
			int maxDepth = int.MinValue;
			for(int i=0; i < buttons.Count; i+=1) {
				Button2D b = buttons[i];

				//quick check: is the collider active and the object active
				if(b.buttonCollider != null && b.gameObject.activeSelf && b.collisionDepth >= maxDepth) {
					//quick check done, get ready for full check
					for(int j=0; j < tPosList.Count; j+=1) {
						if(b.buttonCollider.OverlapPoint(tPosList[j])) {
							//check to see if another button already overlaps
							if(b.collisionDepth > maxDepth) {
								checkButtons = new List<Button2D>();
								maxDepth = b.collisionDepth;
							}
							checkButtons.Add(b);
							break;
						}
					}
				}
				//for all buttons: do all of the movement stuff, and check to see
				//if the touching is done
				b.UpdateTouch(t);
				if(t.phase == TouchPhase.Ended) {
					b.TouchUp(t);
				}
			}
			//do the touch only stuff
			for(int i=0; i < checkButtons.Count; i += 1) {
				Button2D b = checkButtons[i];
				b.HoverTouchOver(t);
				if(t.phase == TouchPhase.Began) {
					b.TouchDown(t);
				}
			}
		}
	}

	protected void AddRemoveButtons () {
		if(addButtons.Count > 0) {
			for(int i=0; i < addButtons.Count; i+= 1) {
				buttons.Add(addButtons[i]);
			}
			addButtons = new List<Button2D>();
		}
		if(removeButtons.Count > 0) {
			for(int i=0; i < removeButtons.Count; i+= 1) {
				buttons.Remove(removeButtons[i]);
			}
			removeButtons = new List<Button2D>();
		}
	}
}

}
