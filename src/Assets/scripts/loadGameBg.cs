/*
 * Builds a level's track from one row of trackT, with the row chosen through LoadTrain.levelSuffle
 * for CarGameplay's current level. Each string is split on '_'. The letter picks a prefab array (a
 * to e) and a slot parent in trackpathNumber. The second field is the prefab index, and the third
 * is the child slot whose position, rotation, scale and name the clone takes. Later fields set
 * flags, a drive type or a speed-limit material on the clone's Stoper. After all entries are
 * placed, the slot parents are destroyed.
 */
using UnityEngine;

public class loadGameBg : MonoBehaviour {
	CarGameplay carGameplay;
	LoadTrain loadTrain;
		
	private GameObject[] tt;
	//Track ST RC SP color format
	public string[][] trackT = new string[][] { 
		new string[] { "b_0_14_st_rc_sp", "a_1_11_st_rc_SP_40", "b_0_7_ST_rc_sp", "b_0_6_st_RC_SP_60", "b_0_26_st_rc_SP_80", "b_0_8_st_RC_sp", "b_0_9_ST_rc_sp", "d_0_8_st_rc_sp", "c_0_7_st_rc_sp_fr" },
		new string[] { "b_0_9_st_rc_sp", "d_1_8_st_rc_SP_40", "c_0_7_st_rc_sp_fl", "b_0_10_ST_rc_sp", "e_1_8_st_rc_sp_fr", "d_0_9_st_RC_SP_80", "e_0_15_st_rc_sp_rr", "e_1_14_st_rc_sp_fl", "d_0_10_st_RC_SP_60", "e_1_11_st_rc_sp_fr" },
		new string[] { "b_0_1_st_rc_sp", "a_0_4_st_rc_sp", "a_0_5_st_RC_SP_60", "e_1_2_st_rc_sp_fr", "d_0_2_st_rc_sp", "d_0_3_st_rc_sp", "e_1_5_st_rc_sp_rr", "a_0_7_st_rc_SP_40", "b_0_2_st_rc_SP_60", "c_0_2_st_rc_sp_rl", "e_1_4_st_rc_sp_fl", "d_0_5_st_rc_SP_40", "d_0_4_st_rc_sp", "e_1_3_st_rc_sp_fr" },
		new string[] { "b_0_7_st_rc_sp","a_0_11_st_rc_SP_60","b_0_14_ST_rc_sp","a_0_12_ST_rc_SP_60","c_0_9_st_rc_sp_fr","b_0_16_st_rc_SP_80","b_0_17_st_rc_sp","b_0_18_st_rc_sp","c_0_10_st_rc_sp_rr","a_0_13_st_rc_sp","b_0_15_st_rc_sp"}, 
		new string[] { "e_1_3_st_rc_sp_rl", "d_1_4_st_rc_sp", "d_1_5_st_rc_SP_60", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fr", "b_0_2_ST_rc_SP_80", "a_0_7_st_RC_SP_40", "e_1_5_st_rc_sp_fr", "d_0_3_ST_rc_sp", "d_0_2_st_rc_SP_60", "e_1_2_st_rc_sp_rr", "a_1_5_st_RC_SP_40", "a_0_4_st_rc_sp", "b_0_1_st_rc_sp" },
		new string[] { "e_1_3_st_rc_sp_rl", "d_1_4_st_rc_sp", "d_1_5_st_rc_SP_60", "e_1_4_st_rc_sp_rl", "c_0_2_st_rc_sp_fl", "b_0_3_ST_rc_SP_80", "a_1_26_st_rc_sp", "a_1_25_st_rc_sp", "b_0_4_ST_rc_SP_80", "c_0_5_st_rc_sp_rr", "a_1_24_st_rc_sp", "a_1_23_st_rc_sp", "c_0_6_st_rc_sp_rl", "b_0_6_ST_rc_SP_40", "b_1_7_ST_rc_SP_60", "a_0_11_st_rc_sp", "b_0_14_ST_rc_SP_80" },	
		new string[] { "e_1_4_st_rc_sp_fl", "d_0_5_st_rc_sp", "d_1_4_st_rc_SP_60", "e_1_3_st_rc_sp_rl", "a_0_6_ST_RC_sp", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_40", "d_0_0_ST_rc_sp", "e_0_0_st_rc_sp_rr", "a_0_3_st_RC_SP_80", "a_0_2_st_RC_SP_40", "a_0_1_st_RC_SP_60", "a_0_0_st_RC_SP_40", "c_0_0_st_rc_sp_fr", "e_1_7_st_rc_sp_fr", "b_0_5_ST_rc_SP_60", "e_1_32_st_rc_sp_fr", "d_0_7_ST_rc_SP_80", "d_0_6_st_rc_sp", "e_0_6_st_rc_sp_fl" },
		new string[] { "b_1_14_st_rc_sp","a_1_11_st_rc_SP_40","b_1_7_st_rc_SP_80","b_0_6_st_rc_SP_40","c_0_6_st_rc_sp_fr","c_0_4_st_rc_sp_rl","c_0_3_st_rc_sp_fr","b_1_4_ST_rc_SP_80","e_1_31_st_rc_sp_fr", "e_0_30_st_rc_sp_rr", "e_0_6_ST_rc_sp_fl", "d_0_6_st_rc_SP_60", "d_0_7_st_rc_sp", "e_1_32_st_rc_sp_rl", "b_1_5_st_rc_sp", "e_1_7_st_rc_sp_rl", "c_0_0_st_rc_sp_rl","a_0_0_st_rc_SP_40","a_0_1_st_rc_SP_60","a_0_2_st_rc_SP_40","a_0_3_st_rc_SP_40","e_0_0_st_rc_sp_fr" }, 
		new string[] { "b_1_7_st_rc_sp", "a_0_11_st_rc_SP_50", "b_0_14_st_rc_sp", "a_0_12_st_RC_SP_80", "c_0_9_st_rc_sp_fl", "a_0_17_ST_rc_SP_100", "c_0_11_st_rc_sp_fl", "b_1_23_st_rc_SP_60", "b_1_24_st_rc_sp", "a_0_20_ST_rc_SP_50", "e_1_29_st_rc_sp_fl", "d_0_21_st_rc_SP_60", "d_1_22_st_rc_SP_60", "e_1_28_st_rc_sp_rl", "a_0_19_ST_rc_sp", "b_1_22_st_rc_sp" },
		new string[] { "b_0_7_st_rc_sp", "a_0_11_st_rc_SP_50", "b_0_14_st_rc_sp", "a_0_12_st_rc_SP_80", "c_0_9_st_rc_sp_fr", "b_0_16_ST_rc_SP_80", "b_0_17_st_rc_sp", "b_0_18_ST_rc_SP_40", "c_0_10_st_rc_sp_rr", "a_0_13_ST_rc_sp", "b_0_15_st_rc_SP_60", "e_0_19_st_rc_sp_fl", "d_0_15_ST_rc_sp", "e_0_17_st_rc_sp_rl", "e_0_16_st_rc_sp_fr", "d_0_14_st_rc_sp", "e_0_18_st_rc_sp_rr", "b_0_13_st_rc_sp", "a_0_10_st_rc_SP_50", "c_0_8_st_rc_sp_rr", "e_1_11_st_rc_sp_fr", "d_0_10_st_rc_sp", "e_1_14_st_rc_sp_rr" },
		new string[] { "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_sp", "d_0_0_st_rc_SP_40", "e_0_0_st_rc_sp_rl", "a_0_3_st_rc_SP_80", "a_0_2_st_RC_SP_80", "a_0_1_st_rc_SP_60", "a_1_0_st_rc_SP_40", "c_0_0_st_rc_sp_fr" },
		new string[] { "e_1_2_st_rc_sp_fr", "a_0_5_st_rc_sp", "a_0_4_st_rc_SP_40", "b_0_1_st_rc_sp", "b_0_0_st_rc_SP_40", "c_0_1_st_rc_sp_rl", "e_1_1_st_rc_sp_fl", "d_1_1_st_rc_SP_60", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_rl", "a_0_3_st_rc_SP_40", "a_0_2_st_rc_SP_30", "a_0_1_st_rc_SP_40", "a_0_0_st_rc_sp", "c_0_0_st_rc_sp_fr" },
		new string[] { "e_1_3_st_rc_sp_fr", "d_0_4_st_rc_sp", "d_1_5_st_rc_SP_40", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fr", "b_0_2_st_rc_SP_60", "a_0_7_st_rc_SP_40", "e_1_5_st_rc_sp_fr", "d_0_3_st_rc_sp", "d_0_2_st_rc_sp", "e_1_2_st_rc_sp_rr", "a_0_5_st_RC_SP_60", "a_0_4_st_rc_sp", "b_0_1_st_rc_SP_40", "b_0_0_ST_rc_sp", "c_0_1_st_rc_sp_rl", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_sp", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_rr" },
		new string[] { "e_0_0_st_rc_sp_fl", "d_0_0_st_rc_sp", "d_0_1_st_rc_SP_40", "e_1_1_st_rc_sp_rl", "c_0_1_st_rc_sp_fl", "a_0_6_ST_RC_sp", "e_1_3_st_rc_sp_fr", "d_1_4_st_rc_SP_60", "d_0_5_st_rc_sp", "e_1_4_st_rc_sp_fl" },
		new string[] { "b_0_1_st_rc_sp", "a_0_4_st_rc_sp", "a_0_5_st_RC_SP_40", "e_1_2_st_rc_sp_fr", "d_0_2_ST_rc_SP_60", "d_0_3_ST_rc_sp", "e_1_5_ST_rc_sp_rr", "a_0_7_st_RC_SP_40", "b_0_2_ST_rc_SP_80", "c_0_2_st_rc_sp_rl", "e_1_4_st_rc_sp_fr", "d_1_5_st_rc_SP_60", "d_1_4_st_rc_sp", "e_1_3_st_rc_sp_rr", "a_0_6_ST_RC_sp", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_40", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_fl" },
		new string[] { "b_0_14_ST_rc_SP_80", "a_0_11_st_rc_sp", "b_1_7_ST_rc_SP_60", "b_0_6_ST_rc_SP_40", "c_0_6_st_rc_sp_fr", "c_0_4_st_rc_sp_rl", "c_0_3_st_rc_sp_fl", "b_0_3_ST_rc_SP_80", "c_0_2_st_rc_sp_rr", "e_1_4_st_rc_sp_fr", "d_1_5_st_rc_SP_60", "d_1_4_st_rc_sp", "e_1_3_st_rc_sp_rr", "a_0_6_ST_RC_sp", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_60", "d_0_0_st_rc_SP_60", "e_0_0_st_rc_sp_fr" },
		new string[] { "c_0_0_st_rc_sp_rr", "a_0_3_ST_rc_SP_80", "a_0_2_st_RC_SP_80", "a_0_1_st_rc_SP_60", "a_1_0_st_rc_sp", "e_0_0_st_rc_sp_fl", "d_0_0_ST_rc_sp", "d_0_1_st_rc_SP_40", "e_1_1_st_rc_sp_rl", "c_0_1_st_rc_sp_fl", "a_0_6_ST_RC_sp", "e_1_3_st_rc_sp_fr", "d_1_4_st_rc_SP_60", "d_0_5_st_rc_sp", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fl", "b_0_3_ST_rc_SP_80", "c_0_3_st_rc_sp_rr", "c_0_4_st_rc_sp_fl", "c_0_5_st_rc_sp_fr", "e_0_6_st_rc_sp_fl", "d_0_6_ST_rc_sp", "d_0_7_ST_rc_sp", "e_1_32_st_rc_sp_fr" },
		new string[] { "e_1_32_st_rc_sp_fr", "d_0_7_st_rc_sp", "d_0_6_st_rc_SP_60", "e_0_6_ST_rc_sp_rr", "e_0_30_st_rc_sp_fl", "e_1_31_st_rc_sp_rl", "b_1_4_ST_rc_SP_80", "c_0_3_st_rc_sp_rl", "c_0_4_st_rc_sp_fr", "c_0_6_st_rc_sp_rl", "b_0_6_st_rc_SP_40", "b_0_7_st_rc_SP_80", "a_1_11_st_rc_SP_40", "b_1_14_ST_rc_sp", "a_0_12_st_rc_SP_60", "c_0_9_ST_rc_sp_fl", "a_0_17_st_rc_SP_60","c_0_11_ST_rc_sp_fl", "b_0_23_st_rc_SP_80", "b_0_24_st_rc_SP_60", "a_1_20_st_rc_SP_40",  "e_1_29_st_rc_sp_fl", "d_0_21_st_rc_sp", "d_0_22_st_rc_SP_60", "e_1_28_st_rc_sp_fl" },
		new string[] { "e_1_28_st_rc_sp_fr", "d_1_22_st_rc_SP_60", "d_0_21_st_rc_SP_60", "e_1_29_st_rc_sp_rr", "a_0_20_ST_rc_SP_50", "b_1_24_st_rc_sp", "b_1_23_st_rc_SP_60", "c_0_11_st_rc_sp_rr", "a_0_17_ST_rc_SP_100","c_0_9_st_rc_sp_rr" ,"a_0_12_st_RC_SP_80", "b_0_14_st_rc_sp", "a_0_11_st_rc_SP_50", "b_1_7_st_rc_sp" },
		new string[] { "c_0_8_st_rc_sp_fr", "a_1_10_ST_rc_SP_40", "b_0_13_ST_rc_SP_60", "e_0_18_st_rc_sp_fr", "d_0_14_st_rc_sp", "e_0_16_st_rc_sp_rr", "e_0_17_st_rc_sp_fl", "d_0_15_ST_rc_sp","e_0_19_st_rc_sp_rl" ,"b_0_15_st_rc_SP_60", "a_0_13_ST_rc_sp", "c_0_10_st_rc_sp_fl", "b_0_18_ST_rc_SP_40", "b_0_17_st_rc_sp", "b_0_16_ST_rc_SP_80", "c_0_9_st_rc_sp_rl", "a_0_12_st_rc_SP_80", "b_0_14_st_rc_sp", "a_0_11_st_rc_SP_50", "b_0_7_st_rc_sp" },
		new string[] {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty}
		
		}; 
	/// <summary>
	/// One slot parent per letter, in the order a, b, c, d, e, matching the number computed in
	/// loadTrack.
	/// </summary>
	public GameObject[] trackpathNumber;

	public GameObject[] a;
	public GameObject[] b;
	public GameObject[] c;
	public GameObject[] d;
	public GameObject[] e;


	public void loadTrack(){
		carGameplay = GetComponent<CarGameplay> ();
		loadTrain = GetComponent<LoadTrain> ();
		// currentlevel counts from 1, so level 1 reads levelSuffle[0], which then selects the row
		// of trackT.
		int rand = loadTrain.levelSuffle [carGameplay.currentlevel - 1];
		for (int i = 0; i < trackT [rand].Length; i++) {
			string[] tr=trackT [rand] [i].Split ('_');
			// Maps the letter to a slot parent index: a is 0, b is 1, c is 2, d is 3, and any
			// other letter is 4.
			int number = (tr [0]=="a") ? 0 : (tr [0] == "b") ? 1 : (tr [0]=="c") ? 2 :(tr [0]=="d") ? 3: 4;
			tt = (tr [0]=="a") ? a : (tr [0] == "b") ? b : (tr [0]=="c") ? c :(tr [0]=="d") ? d: e;
			// The clone is placed at the world position and rotation of the slot; for example,
			// "a_1_11_…" instantiates a[1] at child 11 of trackpathNumber[0].
			GameObject cloneTrack = Instantiate (tt[int.Parse(tr[1])], trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).transform.position ,trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).transform.rotation);
		
			// The x scale is made positive while y and z are copied, so a slot mirrored on x does
			// not mirror the clone.
			Vector3 abs=new Vector3(Mathf.Abs(trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).transform.localScale.x),
				trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).transform.localScale.y,
				trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).transform.localScale.z);
			cloneTrack.name = trackpathNumber [number].transform.GetChild(int.Parse(tr[2])).gameObject.name;
			cloneTrack.transform.localScale = abs;
			Stoper stoper = cloneTrack.GetComponent<Stoper> ();
			// The comparisons are case-sensitive, so only upper-case fields switch a flag on; for
			// example, "st_rc_SP" gives stoper false, RoadCrossing false and speedLimit true.
			stoper.stoper = (tr [3] == "ST") ? true : false;	
			stoper.RoadCrossing = (tr [4] == "RC") ? true : false;	
			stoper.speedLimit = (tr [5] == "SP") ? true : false;	

			if (tr [0] == "c" || tr [0] == "e") {
				// For c and e pieces, the seventh field is a drive type rather than a limit; for
				// example, "e_1_8_st_rc_sp_fr" gives FrontRight. Lower-case "rr" gives RearRight,
				// upper-case "RR" gives REARRIGHT_, and any other value gives All.
				cloneTrack.GetComponent<Stoper>().trainDrive =  (tr[6]=="fl") ? DriveType.FrontLeft : (tr[6]=="fr") ? DriveType.FrontRight : (tr[6]=="rl") ? DriveType.RearLeft : (tr[6]=="rr") ? DriveType.RearRight :(tr[6]=="RR")? DriveType.REARRIGHT_ : DriveType.All;	
			 if (tr [0] == "c") 	
					{
						// Only c pieces are marked as dual curves.
						cloneTrack.GetComponent<Stoper>().dualCurve = true;
					}else{
					cloneTrack.GetComponent<Stoper>().dualCurve = false;
				}
			} else {
				if (stoper.speedLimit) {
					// The seventh field is kept as text and also mapped to a material index; for
					// example, "40" gives 2 and "100" gives 6. Any value outside the listed ones
					// gives 8.
					stoper.TrainSpeedLimit = tr[6];
					if (tr [6] == "10") {
						stoper.matNmber = 0;
					}else if(tr [6] == "30"){
						stoper.matNmber = 1;
					}else if(tr [6] == "40"){
						stoper.matNmber = 2;
					}else if(tr [6] == "50"){
						stoper.matNmber = 3;
					}else if(tr [6] == "60"){
						stoper.matNmber = 4;
					}else if(tr [6] == "80"){
						stoper.matNmber = 5;
					}else if(tr [6] == "100"){
						stoper.matNmber = 6;
					}else if(tr [6] == "120"){
						stoper.matNmber = 7;
					}else{
						stoper.matNmber =8;
					}
				}
			}
			// Each piece finishes its own setup once all of its fields are assigned.
			stoper.loadIngStopperSetUp();
		}
		// This runs after the loop because every entry reads slot transforms from these parents.
		deleteExtraTrack ();
	}
	public void deleteExtraTrack(){
		for (int i = 0; i < trackpathNumber.Length; i++) {
			Destroy (trackpathNumber [i]);
		}
	}
}
