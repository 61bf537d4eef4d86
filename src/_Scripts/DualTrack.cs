/*
 * Switches which of two track colliders is solid: direction 1 enables only collider[0]'s
 * MeshCollider, direction 2 only collider[1]'s, and any other value changes nothing.
 */
using UnityEngine;

public class DualTrack : MonoBehaviour {

	public GameObject[] collider;
 

 

	public void ChangeTrack(int direction){
	Debug.Log(direction);
	Debug.Log(transform.gameObject.tag);
		// If any of the three carries the "Untagged" tag, which removeTag and Stoper assign,
		// nothing changes.
		if(transform.gameObject.tag=="Untagged"||collider[0].gameObject.tag=="Untagged"||collider[1].gameObject.tag=="Untagged")
		{
			return;
		}
		if (direction==1) {
			collider[0].GetComponent<MeshCollider>().enabled=true;
			collider[1].GetComponent<MeshCollider>().enabled=false;
		}else if(direction==2)
		{
			collider[0].GetComponent<MeshCollider>().enabled=false;
			collider[1].GetComponent<MeshCollider>().enabled=true;
		}
	} 
}
