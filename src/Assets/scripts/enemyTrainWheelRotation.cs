using UnityEngine;

public class enemyTrainWheelRotation : MonoBehaviour {
	float RPM=100.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins at a constant 1000 degrees per second about local x, independent of any train
		// speed.
		transform.Rotate (10f*RPM* Time.deltaTime,0f,0f);
	}
}
