/*
 * Base for components that react to a Button2D on the same GameObject. It registers with the
 * button on Awake and unregisters on OnDestroy. The eight event hooks do nothing unless
 * overridden.
 */
using UnityEngine;

namespace Buttons2D {
	public class Button2DResponse : MonoBehaviour {
		protected Button2D button = null;

		public Button2D responseButton { get { return button; } }

		protected void Awake () { ButtonResponseAwake(); }

		/// <summary>
		/// Overrides should call this base method so the response stays registered with the button.
		/// </summary>
		protected virtual void ButtonResponseAwake () {
			button = gameObject.GetComponent<Button2D>();
			button.AddResponse(this);
		}

		protected void OnDestroy () { ButtonResponseDestroy(); }

		protected virtual void ButtonResponseDestroy () { button.RemoveResponse(this); }

		public virtual void OnLock () {}
		public virtual void OnUnlock () {}
		public virtual void OnHover () {}
		public virtual void OnHoverOff () {}
		public virtual void OnLeftClick () {}
		public virtual void OnLeftClickUp () {}
		public virtual void OnRightClick () {}
		public virtual void OnRightClickUp () {}
	}
}
