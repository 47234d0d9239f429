/*
 * After the click activation completes and input is unlocked, loads the scene named by loadScene.
 */
using UnityEngine;
using Activators;

namespace Buttons2D {
public class Button2DR_Scene : Button2DR_Activator
{
	//assign in-editor
	public string loadScene;

	protected override void OnActivationComplete (Activator activator) {
		base.OnActivationComplete(activator);
		Application.LoadLevel(loadScene);

	}
}

}
