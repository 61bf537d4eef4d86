/*
 * Moves the object along the children of path as waypoints, at speed units per second, optionally
 * turning toward the current one at rspeed, and steps to the next waypoint once within reachDist.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour
{
	public Transform path;
	public float speed=1f;
	public int currentPoint;
	public float reachDist=1f;
	public rotateTOObject rotateOrNot;
	public float rspeed=1f;
	public enum rotateTOObject
	{
		yes,no
	}
	public direction PlayerDirection;
	public enum direction
	{
		Forward,Backward
	}

	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < path.childCount; i++) {
			path.GetChild (i).GetComponent<Renderer> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		// Distance is measured before this frame's move, so the waypoint switch is judged on the
		// previous position.
		float dis = Vector3.Distance (path.GetChild (currentPoint).transform.position, transform.position);
		//Move To Next Spline
		transform.position = Vector3.MoveTowards (transform.position, path.GetChild (currentPoint).transform.position, Time.deltaTime * speed);

		var lookRot = path.GetChild (currentPoint).transform.position - transform.position;
		var targetRotation = Quaternion.LookRotation (lookRot);
		var origRotation = transform.rotation;
		if (rotateOrNot == rotateTOObject.yes) {
			transform.rotation = Quaternion.Slerp (origRotation, targetRotation, Time.deltaTime * rspeed);
		}
		if (dis <= reachDist) {
			if (PlayerDirection == direction.Forward)
				currentPoint = (currentPoint + 1) % path.childCount;
			else if(PlayerDirection == direction.Backward){
				// Both directions wrap: with 5 waypoints, Forward goes from 4 to 0 and Backward
				// from 0 to 4.
				currentPoint = currentPoint > 0 ? currentPoint - 1 : path.childCount - 1;
			}
		}
	}
}
