/*
 * Handles main menu buttons: starting a game, initializing the data link and revealing the help
 * button. Starting a game unsubscribes all number renderers, resets the score and spawns a
 * transition screen aimed at target 2. Initialization finishes later in the Initialized callback,
 * which resets the score and spawns a transition to target 1.
 */
using UnityEngine;

namespace Activators
{
	public class MainMenuButtons : Activator 
	{
		public Transform transitionScreen;
		
		public Transform helpButton;
		
		protected override void OnActivate (int activationIndex)
		{
			switch(activationIndex)
			{
				case 0:
					CustomNumberRender[] cnrs = (CustomNumberRender[])GameObject.FindObjectsOfType(typeof(CustomNumberRender));
					for(int i  = 0; i < cnrs.Length; i++)
					{
						cnrs[i].Unsubscribe();
					}
					
					ScoreManager.getInstance().setScore(0);
					Transform newTransition =  Instantiate(transitionScreen, new Vector3(960, 720, 0), Quaternion.identity) as Transform;
					newTransition.GetComponent<Transition>().TransitionTo = 2;
					break;
				case 1:
					DataLinks.DataLink.Initialize(Initialized);
					break;
				case 2:
					helpButton.gameObject.SetActive(true);
					break;
				default:
					Debug.Log("Unknown activationIndex in Main Menu Button script.");
					break;
			}
			
			Complete();
		}
		
		protected void Initialized()
		{
			Debug.Log("Initialized");
			ScoreManager.getInstance().setScore(0);
			
			// Instantiated copies get the name suffix "(Clone)", so this check stops a second
			// transition from spawning while one already exists.
			if(GameObject.Find(transitionScreen.name + "(Clone)") == null)
			{
				Transform newTransition =  Instantiate(transitionScreen, new Vector3(960, 720, 0), Quaternion.identity) as Transform;
				newTransition.GetComponent<Transition>().TransitionTo = 1;
			}
		}
		
		protected override void OnComplete ()
		{
			
		}
		
		protected override void OnCancel ()
		{
			
		}	
	}
}
