using UnityEngine;

/// <summary>
/// Turns this object and obj to face each other every frame.
/// </summary>
public class lookAt : MonoBehaviour {

	public Transform obj;	
	void Start () {
	
	}

	void Update () {
		transform.LookAt (obj);
		obj.LookAt (transform);
	}
}
