using UnityEngine;

public class Wiggle : MonoBehaviour {

	public float Wiggleroom = 3;
	public float Speed = 1;
	
	// Update is called once per frame
	void Update () {
		// oscilate in a pingpong between -a and a the rotatation angle about the axis
		transform.eulerAngles = 
			new Vector3(0, 0, Wiggleroom/2 - Mathf.PingPong(Time.time * Speed, Wiggleroom));
	}
}
