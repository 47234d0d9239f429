/*
 * Base of everything a button or a panel activates: Activate remembers the callback and hands the
 * index to OnActivate; the subclass calls Complete when it is done, which calls the callback once.
 */
using UnityEngine;

namespace Activators
{
	public abstract class Activator : MonoBehaviour
	{
		protected ActivationCompleted onComplete;

		public void Activate(int activationIndex, ActivationCompleted onComplete)
		{
			this.onComplete = onComplete;
			OnActivate(activationIndex);
		}

		protected abstract void OnActivate(int activationIndex);

		public void Complete()
		{
			OnComplete();

			ActivationCompleted callback = onComplete;
			onComplete = null;
			if (callback != null)
			{
				callback(this);
			}
		}

		protected virtual void OnComplete()
		{
		}

		protected virtual void OnCancel()
		{
		}
	}
}
