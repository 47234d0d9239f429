/*
 * Each frame moves scrollArea to pointA minus the pointA-to-pointB offset scaled by the slider
 * percentage: 0 puts it on pointA, and 1 puts it one full offset on the side away from pointB.
 */
using UnityEngine;

namespace Buttons2D {
	public class ScrollField : MonoBehaviour {
		public Button2DR_Slider slider = null;
		public Transform pointA = null;
		public Transform pointB = null;
		public Transform scrollArea = null;

		protected void Update () {
			Vector3 newPos = pointA.position - (pointB.position - pointA.position) * slider.sliderPercentage;
			if (scrollArea.position != newPos) {
				scrollArea.position = newPos;
			}
		}
	}
}
