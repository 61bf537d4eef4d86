/*
 * Follows one touch at a time, recording its finger id and start point. Once it has moved more
 * than 20 pixels from the start, it logs the dominant direction and clears the id so a new touch
 * can begin. A horizontal swipe moves this RectTransform's anchored x to the last frame's touch
 * delta.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
	Vector2 StartPos;
	 Vector2 direction;
	 float speed;
	int SwipeID = -1;
	float minMovement = 20;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        for(int x=0;x<Input.touches.Length;x++)
        {
            Touch touch = Input.touches[x];
            if (touch.phase == TouchPhase.Began)
            {
                // A second finger is ignored while a swipe is being tracked.
                if (SwipeID < 0 )
                {
                    SwipeID = touch.fingerId;
                    StartPos = touch.position;
                }

            }
            else
            {
                if (touch.fingerId == SwipeID)
                {
                    Vector2 pos = touch.position;
                    Vector2 DistanceLoc = pos - StartPos;
                    // The distance is measured from the start point, so slow drags still count
                    // once they pass 20 pixels.
                    if (touch.phase == TouchPhase.Moved && DistanceLoc.magnitude > minMovement)
                    {
						direction = touch.deltaPosition.normalized;
						speed = touch.deltaPosition.magnitude;
						Debug.Log (direction);
                        SwipeID = -1;
                        if (Mathf.Abs(DistanceLoc.x) > Mathf.Abs(DistanceLoc.y))
                        {
                            if (DistanceLoc.x > 0)
                            {
                                Debug.Log("Swipe Right Found");
							
                            }
							
                            else
                            {
                                Debug.Log("Swipe Left Found");
                            }
							// direction.x times speed equals deltaPosition.x; for example, a delta
							// of (30, 4) sets the anchored position to (30, 0).
							gameObject.GetComponent<RectTransform> ().anchoredPosition =new Vector2(direction.x*speed,0);
                        }
                        else
                        {
                            if (DistanceLoc.y > 0)
                            {
                                Debug.Log("Swipe Up Found");
                            }
                            else
                            {
                                Debug.Log("Swipe Down Found");
                            }

                        }
                        
                        

                    }
                    else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        // A lift or cancel before the threshold drops the swipe without moving
                        // anything.
                        SwipeID = -1;
                    }
                }
            }
        }

	}
}
