/*
 * Configures a track section for the drive type in trainDrive. loadIngStopperSetUp picks which
 * curve and stop objects are shown, sets signal light materials and, for front types, starts the
 * blinkGreen loop; the default branch instead shows the stopper, speed-limit and crossing objects
 * according to the stoper, speedLimit and RoadCrossing flags. Needs six lightObj entries and five
 * mat entries.
 */
using UnityEngine;
using System.Collections;
public class Stoper : MonoBehaviour
{
	public DriveType trainDrive;
	[SerializeField] private SpeedTrackChange speedTrackChange;
	public GameObject lCurve, rCurve, LStop, RStop, SignBoard, stopper, speedLimiter, speedLimiter1, crossing;
	[HideInInspector] public Material LeftD, RightD;
	[SerializeField] private GameObject DTrigger;
	private Transform stp;
	[SerializeField] private Material[] mat;
	[SerializeField] private GameObject[] lightObj;
	[HideInInspector] public bool blinkLight;

	public bool stoper, speedLimit, RoadCrossing;
	[HideInInspector] public int matNmber;
	[HideInInspector] public string TrainSpeedLimit;

	public bool dualCurve;
	// Use this for initialization
	void Start ()
	{
	}
	

	public void loadIngStopperSetUp(){
		switch(trainDrive){
			case DriveType.FrontLeft:
			// Front cases keep both curves active and enable the MeshCollider only on the curve
			// passed true; with FrontLeft that is rCurve.
			setFrontTrack(lCurve,false);
			setFrontTrack(rCurve,true);
			lightObj[0].SetActive(false);
       		lightObj[1].SetActive(true);
    	   	lightObj[2].SetActive(true);
    	   	lightObj[3].SetActive(false);
    	   	lightObj[1].GetComponent<Renderer>().material = mat[1];
			lightObj[2].GetComponent<Renderer>().material = mat[2];
			// A single curve hides both stops; a dual curve sends LStop through stopperSetUp
			// instead.
			if(!dualCurve){
				LStop.SetActive(false);
				RStop.SetActive(false);
			}
			else{
				stopperSetUp(LStop,true);
			}
			StartCoroutine(blinkGreen());
			break;
			case DriveType.FrontRight:
			setFrontTrack(lCurve,true);
			setFrontTrack(rCurve,false);
			lightObj[0].SetActive(true);
			lightObj[1].SetActive(false);
			lightObj[2].SetActive(false);
    	   	lightObj[3].SetActive(true);
			lightObj[0].GetComponent<Renderer>().material = mat[1];
			lightObj[3].GetComponent<Renderer>().material = mat[2];
			if(!dualCurve){
				LStop.SetActive(false);
				RStop.SetActive(false);
			}
			else{
				stopperSetUp(RStop,true);
			}
			StartCoroutine(blinkGreen());
			break;
			case DriveType.RearRight:
			// Rear cases show one curve, hide the other and tag both "Untagged", the tag on which
			// DualTrack.ChangeTrack returns early. REARRIGHT_ and REARLEFT_ run the same steps as
			// RearRight and RearLeft.
			setRearTrack(lCurve,true);
			setRearTrack(rCurve,false);
			stopperSetUp(LStop);
			break;
			case DriveType.RearLeft:
			setRearTrack(rCurve,true);
			setRearTrack(lCurve,false);
			stopperSetUp(RStop);
			break;
			case DriveType.REARRIGHT_:
			setRearTrack(lCurve,true);
			setRearTrack(rCurve,false);
			stopperSetUp(LStop);
			break;
			case DriveType.REARLEFT_:
			setRearTrack(rCurve,true);
			setRearTrack(lCurve,false);
			stopperSetUp(RStop);
			break;

			default:
			StoperActiveStat(stoper);
			if(speedLimiter){
				speedLimiter.SetActive(speedLimit);
	       		if(speedLimit){
                    // Names whose part before the first underscore is "DS", such as "DS_2", also
                    // get the second limiter set up with the same material index and name.
                    string[] res =gameObject.name.Split(new char[]{'_'});
                    if(res[0]=="DS"){
                    	speedLimiter1.SetActive(true);
                        speedLimiter1.transform.GetChild(0).GetComponent<SpeedTrackChange>().cgangeMat(matNmber);
                    	speedLimiter1.transform.GetChild(0).gameObject.name=TrainSpeedLimit;
                    }
	                speedTrackChange.cgangeMat(matNmber);
	                speedTrackChange.gameObject.name =TrainSpeedLimit;
	            	}
	            }
	            if(crossing){
	            crossing.SetActive(RoadCrossing);
	        	}
			break;
		}
	}
	/// <summary>
	/// Reads the Barrier_ on the stop's second child; the stoper field decides both whether that
	/// script is enabled and whether the stop is shown, and a shown stop starts a barrier cycle at
	/// once.
	/// </summary>
	private void stopperSetUp(GameObject stopper,bool bo=true){
	        Barrier_ barrier = stopper.transform.GetChild(1).transform.GetComponent<Barrier_>();
    	    barrier.enabled = stoper;
    	    stopper.SetActive(stoper);
    	   
    	    if (stoper)
        	{
            	barrier._startRotation();
        	}
	}
	private void setRearTrack(GameObject curve,bool bo){
		curve.SetActive(bo);
		curve.tag="Untagged";
	}
	private void setFrontTrack(GameObject curve,bool bo){
		 DTrigger.SetActive(true);
		curve.SetActive(true);
		curve.transform.GetComponent<MeshCollider>().enabled=bo;
	}
	private void StoperActiveStat(bool state)
	{
		// Only direct children named "RStop" are switched.
		foreach(Transform tt in transform){
			if(tt.name=="RStop")
			tt.gameObject.SetActive(state);
		}

	}

	/// <summary>
	/// Changes only active lights: lights 0, 1, 4 and 5 take mat[3] and lights 2 and 3 take mat[4]
	/// for 0.5 s, then mat[1] and mat[2] for 0.5 s, and the coroutine restarts itself.
	/// </summary>
	IEnumerator blinkGreen(){
		if(lightObj[0].activeSelf)
		lightObj[0].GetComponent<Renderer>().material = mat[3];
		if(lightObj[1].activeSelf)
		lightObj[1].GetComponent<Renderer>().material = mat[3];
		if(lightObj[2].activeSelf)
		lightObj[2].GetComponent<Renderer>().material = mat[4];
		if(lightObj[3].activeSelf)
		lightObj[3].GetComponent<Renderer>().material = mat[4];
		if(lightObj[4].activeSelf)
		lightObj[4].GetComponent<Renderer>().material = mat[3];
		if(lightObj[5].activeSelf)
		lightObj[5].GetComponent<Renderer>().material = mat[3];
		yield return new WaitForSeconds(0.5f);
		if(lightObj[0].activeSelf)
		lightObj[0].GetComponent<Renderer>().material = mat[1];
		if(lightObj[1].activeSelf)
		lightObj[1].GetComponent<Renderer>().material = mat[1];
		if(lightObj[2].activeSelf)
		lightObj[2].GetComponent<Renderer>().material = mat[2];
		if(lightObj[3].activeSelf)
		lightObj[3].GetComponent<Renderer>().material = mat[2];
		if(lightObj[4].activeSelf)
		lightObj[4].GetComponent<Renderer>().material = mat[1];
		if(lightObj[5].activeSelf)
		lightObj[5].GetComponent<Renderer>().material = mat[1];

		yield return new WaitForSeconds(0.5f);
		StartCoroutine(blinkGreen());
	}
	
}
