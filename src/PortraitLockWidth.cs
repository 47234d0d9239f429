using UnityEngine;

// Locks screen in portrait mode by setting the Orthographic size of the camera
public class PortraitLockWidth : MonoBehaviour
{
	public Transform sidePoint;
	
	void Awake()
	{
		LockWidth();
	}
	
	// Lock the width
	protected void LockWidth()
	{
		Camera cam = GetComponent<Camera>();
		
		float fovr = Mathf.Abs((sidePoint.position - cam.transform.position).x);
		
		float fovi = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - cam.transform.position.x;
		
		float ratio = fovr / fovi;
		
		cam.orthographicSize *= ratio;
	}
}
