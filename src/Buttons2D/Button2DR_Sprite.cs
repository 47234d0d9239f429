/*
 * Shows a 2D button's state by swapping sprites on up to four SpriteRenderers. Each lock, hover
 * and click callback redraws through RefreshVisuals from the button's current flags rather than
 * tracking transitions, using the ButtonSprites set chosen through the sprites property or
 * defaultSprites.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Buttons2D {
	public class Button2DR_Sprite : Button2DResponse {
		public SpriteRenderer baseRenderer = null;
		public SpriteRenderer hoverRenderer = null;
		public SpriteRenderer clickRenderer = null;
		public SpriteRenderer lockedRenderer = null;
		public ButtonSprites defaultSprites = null;
		protected ButtonSprites useSprites = null;

		/// <summary>
		/// Assigning null selects defaultSprites, and assigning the set already in use skips the
		/// redraw.
		/// </summary>
		public ButtonSprites sprites
		{
			get { return useSprites; }
			set
			{
				if (value != useSprites)
				{ 
					if (value != null) { useSprites = value; }
					else { useSprites = defaultSprites; }
					RefreshVisuals();
				}
			}
		}

		protected override void ButtonResponseAwake () {
			base.ButtonResponseAwake();
			// Keeps a set that was already chosen through the sprites property before this step.
			if (useSprites == null) { useSprites = defaultSprites; }

			if (hoverRenderer != null) { hoverRenderer.enabled = false; }
			if (lockedRenderer != null) { lockedRenderer.enabled = false; }
			RefreshVisuals();
		}

		/// <summary>
		/// Resets to the base sprite with all overlays hidden, then applies only the first matching
		/// state in the order locked, clicked, hover. If a state has no renderer of its own, its
		/// sprite goes on baseRenderer. If the state sprite is null, the overlay is still shown
		/// with whatever sprite it already holds.
		/// </summary>
		public void RefreshVisuals () {
			// Looks the button up here as well, so a redraw requested before the awake step still
			// finds it.
			if (button == null) { button = gameObject.GetComponent<Button2D>(); }

			if (baseRenderer != null) { baseRenderer.sprite = useSprites.baseSprite; }
			if (hoverRenderer != null) { hoverRenderer.enabled = false; }
			if (clickRenderer != null) { clickRenderer.enabled = false; }
			if (lockedRenderer != null) { lockedRenderer.enabled = false; }

			if (button.locked)
			{
				if (lockedRenderer != null) { lockedRenderer.enabled = true; }
				if (useSprites.lockedSprite != null) {
					if (lockedRenderer != null) { lockedRenderer.sprite = useSprites.lockedSprite; }
					else if (baseRenderer != null) { baseRenderer.sprite = useSprites.lockedSprite; }
				}
			}
			else if (button.clicked)
			{
				if (clickRenderer != null) { clickRenderer.enabled = true; }
				if (useSprites.clickedSprite != null) {
					if (clickRenderer != null) { clickRenderer.sprite = useSprites.clickedSprite; }
					else if (baseRenderer != null) { baseRenderer.sprite = useSprites.clickedSprite; }
				}
			}
			else if (button.hoverOver)
			{
				if (hoverRenderer != null) { hoverRenderer.enabled = true; }
				if (useSprites.hoverSprite != null) {
					if (hoverRenderer != null) { hoverRenderer.sprite = useSprites.hoverSprite; }
					else if (baseRenderer != null) { baseRenderer.sprite = useSprites.hoverSprite; }
				}
			}
		}

		/// <summary>
		/// Every callback ignores which event fired and redraws from the button's current state.
		/// </summary>
		public override void OnLock () { RefreshVisuals(); }

		public override void OnUnlock () { RefreshVisuals(); }

		public override void OnHover () { RefreshVisuals(); }

		public override void OnHoverOff () { RefreshVisuals(); }

		public override void OnLeftClick () { RefreshVisuals(); }

		public override void OnLeftClickUp () { RefreshVisuals(); }

		public override void OnRightClick () { RefreshVisuals(); }

		public override void OnRightClickUp () { RefreshVisuals(); }
	}
}
