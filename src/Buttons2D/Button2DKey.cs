/*
 * Calls the sibling Button2D's OnKeyTrigger when the key is pressed, unless the manager's input
 * lock or keyLocked is set. Activation index 0 unlocks the key, 1 locks it and 2 toggles it, then
 * the activation completes.
 */
using UnityEngine;
using Activators;

namespace Buttons2D {
public class Button2DKey : Activator
{
	//assign in-editor
	public KeyCode key;

	protected Button2D button;

	public bool keyLocked = false;
	
	void Awake () {
		button = gameObject.GetComponent<Button2D>();
	}

	void Update () {
		if(Button2DManager.manager.lockInput || keyLocked)
			return;

		if(Input.GetKeyDown(key)) {
		    button.OnKeyTrigger();
		}
	}

	protected override void OnActivate (int activationIndex) {
		switch(activationIndex) {
		case 0:
			keyLocked = false;
			break;
		case 1:
			keyLocked = true;
			break;
		case 2:
			keyLocked = !keyLocked;
			break;
		}
		Complete();
	}
}

}
