/*
 * Forwards a left or right choice to doulTrack's DualTrack, if set.
 */
using UnityEngine;

public class TrackChanger : MonoBehaviour
{
	public GameObject doulTrack;

	// Left (1) and right (2) buttons.
	public void changeTrack(int direction){
		if (doulTrack != null) {
			doulTrack.GetComponent<DualTrack> ().ChangeTrack (direction);
		}
	}
}
