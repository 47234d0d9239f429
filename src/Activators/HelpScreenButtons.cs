/*
 * Pages through a list of help sprites by deactivating the current one and activating its
 * neighbour, and hides the whole help screen on index 0.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Activators
{
	public class HelpScreenButtons : Activator
	{
		public List<Transform> sprites;
		public int spriteIndex;
		
		protected override void OnActivate (int activationIndex)
		{
			switch(activationIndex)
			{
				case 0:
					gameObject.SetActive(false);
					break;
				case 2:
					// Index 2 steps forward and index 1 steps back, each wrapping at the list
					// ends. With 3 sprites, forward from 2 gives 0 and back from 0 gives 2.
					sprites[spriteIndex].gameObject.SetActive(false);
					spriteIndex++;
					
					if(spriteIndex >= sprites.Count)
					{
						spriteIndex = 0;
					}
					sprites[spriteIndex].gameObject.SetActive(true);
					break;
				case 1:
					sprites[spriteIndex].gameObject.SetActive(false);
					spriteIndex--;
					
					if(spriteIndex < 0)
					{
						spriteIndex = sprites.Count - 1;
					}
					sprites[spriteIndex].gameObject.SetActive(true);
					break;
				default:
					Debug.Log("Unknown activationIndex in HelpScreenButtons script.");
					break;
			}
			
			Complete();
		}
		
		
		protected override void OnComplete ()
		{
			
		}
		
		protected override void OnCancel ()
		{
			
		}	
	}
}
