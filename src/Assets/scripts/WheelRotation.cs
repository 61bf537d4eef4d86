using UnityEngine;

public class WheelRotation : MonoBehaviour {
	float speed;
	float RPM=20.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		speed = removeTag.engineSpeed * RPM;
		// Multiplying RPM by 6 gives degrees per second (360 / 60). For example, engineSpeed 1
		// gives 20 RPM, which is 120 degrees per second.
		transform.Rotate (speed *6.0f* Time.deltaTime,0f,0f);
	}
}
