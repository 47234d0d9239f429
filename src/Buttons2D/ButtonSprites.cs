/*
 * A serializable set of sprites for a button's base, hover, clicked and locked looks.
 */
using UnityEngine;

namespace Buttons2D {
	[System.Serializable]
	public class ButtonSprites {
		public Sprite baseSprite;
		public Sprite hoverSprite;
		public Sprite clickedSprite;
		public Sprite lockedSprite;
	}
}
