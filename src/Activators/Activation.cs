/*
 * An activator and the index to activate it with, as set on a button or a panel.
 */
using UnityEngine;

namespace Activators
{
	[System.Serializable]
	public class Activation
	{
		public Activator activator;
		public int activationIndex;

		public void Activate(ActivationCompleted onComplete)
		{
			if (activator != null)
			{
				activator.Activate(activationIndex, onComplete);
			}
		}
	}
}
