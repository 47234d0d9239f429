/*
 * Keeps an object at the midpoint of one screen edge in main-camera world space, and realigns it
 * when the screen size or orthographic size changes.
 */
using UnityEngine;

public class ScreenAlign : MonoBehaviour
{
	public enum AlignTo
	{
		left,
		top,
		right,
		bottom
	}
	
	protected int screenWidth;
	protected int screenHeight;
	protected float cameraSize;
	
	public AlignTo alignTo;
	
	protected Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
		
		Align();
	}
	
	void Start()
	{
		Align();
	}
	
	void Update()
	{
		CheckAlign();
	}
	
	protected void Align()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// CheckAlign compares these cached values against the current ones each frame to detect a
		// change.
		cameraSize = Camera.main.orthographicSize;
		
		Vector3 findPosition = new Vector3(0, 0, 0);
		
		switch(alignTo)
		{
			case AlignTo.left:
				findPosition.x = 0;
				findPosition.y = Screen.height / 2;
				break;
			case AlignTo.top:
				// Screen coordinates start at the bottom left, so top on a 1080 by 1920 screen is
				// the point (540, 1920).
				findPosition.x = Screen.width / 2;
				findPosition.y = Screen.height;
				break;
			case AlignTo.right:
				findPosition.x = Screen.width;
				findPosition.y = Screen.height / 2;
				break;
			case AlignTo.bottom:
				findPosition.x = Screen.width / 2;
				findPosition.y = 0;
				break;
		}
		
		Vector3 newPos = Camera.main.ScreenToWorldPoint(findPosition);
		// The world point would otherwise keep the camera's depth, so z is set to 0.
		newPos.z = 0;
		
		myTransform.position = newPos;
	}
	
	protected void CheckAlign()
	{
		if(Screen.width != screenWidth || Screen.height != screenHeight || Camera.main.orthographicSize != cameraSize)
		{
			Align();
		}
	}
}
