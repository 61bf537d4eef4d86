/*
 * Publishes this object's rigidbody speed each frame in the static engineSpeed, shared by all
 * instances, and on hitting a Left_track or Right_track object sets that object's grandparent tag
 * to "Untagged".
 */
using UnityEngine;
public class removeTag : MonoBehaviour
{
    GameObject closestLefttrack, closestRighttrack;
    TrackChanger trackc;
    public static float engineSpeed;
    void Start()
    {
        trackc = (TrackChanger)FindObjectOfType(typeof(TrackChanger));
    }
    void Update(){
    	engineSpeed = transform.GetComponent<Rigidbody>().velocity.magnitude;
    }

    void OnCollisionEnter(Collision collision){
    	if(collision.gameObject.tag=="Left_track"||collision.gameObject.tag=="Right_track"){
    		collision.gameObject.transform.parent.gameObject.transform.parent.gameObject.tag="Untagged";
    	}
    }

    
}
