/*
 * Spawns a level's player train, parking areas and enemy trains at marker transforms. Each table
 * is indexed by a level's entry in levelSuffle, so levelSuffle values must stay below the 20 rows.
 * loadVehicle fills CarGameplay.MainPlayer and parkingArea from vehiclePostion's children, and
 * LoadEnemyTrain, which reads CarGameplay.currentlevel, places copies of enemy[0] on enemyPath's
 * children.
 */
using UnityEngine;

public class LoadTrain : MonoBehaviour
{
    public GameObject vehiclePostion;
    CarGameplay gameplay;
    public GameObject[] Train;
    public GameObject[] ParkingArea;
    public GameObject[] enemy;
    public GameObject enemyPath;
    /// <summary>
    /// Each row lists vehiclePostion child indices: the first is the player train's spot and the
    /// rest are parking areas, so vehiclePostion needs at least 17 children.
    /// </summary>
    public int[][] playerPostion = new int[][] {
        new int[]{6,14} ,
        new int[]{14,15} ,
        new int[]{2,3} ,
        new int[]{6,16} ,
        new int[]{3,2} ,
        new int[]{5,6} ,
        new int[]{3,7} ,
        new int[]{6,0} ,
        new int[]{6,9} ,
        new int[]{6,15} ,
        new int[]{1,0} ,
        new int[]{2,0} ,
        new int[]{3,4} ,
        new int[]{4,3} ,
        new int[]{2,4} ,
        new int[]{6,4} ,
        new int[]{0, 12},
        new int[]{12, 8},
        new int[]{8, 6},
        new int[]{10, 6}
    };
    /// <summary>
    /// Parallel to playerPostion, one flag per spot; any value other than 1 turns that marker 180
    /// degrees about y before spawning.
    /// </summary>
    public int[][] playerRotation = new int[][]{
        new int[]{0,1},
        new int[]{1,1},
        new int[]{1,1},
        new int[]{1,0},
        new int[]{0,0},
        new int[]{0,1},
        new int[]{1,0},
        new int[]{0,1},
        new int[]{1,1},
        new int[]{1,0},
        new int[]{0,0},
        new int[]{0,0},
        new int[]{0,1},
        new int[]{0,0},
        new int[]{1,1},
        new int[]{0,1},
        new int[]{1,1},
        new int[]{0,1},
        new int[]{0,0},
        new int[]{1,0}
    };
    //Enemy train dictection
    public int[] levelSuffle;
    /// <summary>
    /// enemyPath child indices that receive an enemy train; the highest is 21, so enemyPath needs
    /// at least 22 children.
    /// </summary>
    public int[][] enemyposition = new int[][]{
        new int[]{2},
        new int[]{18},
        new int[]{3,4},
        new int[]{5},
        new int[]{6},
        new int[]{0},
        new int[]{5,19,20},
        new int[]{7,8},
        new int[]{9},
        new int[]{10,11,21},
        new int[]{0},
        new int[]{12},
        new int[]{6,5},
        new int[]{13},
        new int[]{14,4},
        new int[]{14,5},
        new int[]{1,13,8},
        new int[]{15,9},
        new int[]{0},
        new int[]{16,17}
     };
    /// <summary>
    /// A first value above 0 means the row spawns enemies; rows 5, 10 and 18 hold 0, and their
    /// enemyposition entry is then ignored.
    /// </summary>
    public int[][] enemyPresent = new int[][]{
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{0},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{0},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{1},
        new int[]{0},
        new int[]{1}
    };

    void Start()
    {
        for (int i = 0; i < vehiclePostion.transform.childCount; i++)
        {
            vehiclePostion.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
        }
    }

    public void loadVehicle(int vehicleNum, int vehiclePos)
    {
        gameplay = GetComponent<CarGameplay>();
        Debug.Log(levelSuffle[vehiclePos]);
        // One slot per spot after the first; a two-entry row gives one parking area.
        gameplay.parkingArea = new GameObject[playerPostion[levelSuffle[vehiclePos]].Length - 1];
        for (int i = 0; i < playerPostion[levelSuffle[vehiclePos]].Length; i++)
        {
            if (playerRotation[levelSuffle[vehiclePos]][i] != 1)
            {
                // The flip writes the marker's own rotation, so it stays turned for later calls.
                // Example: row 0 is {6,14} with flags {0,1}, so child 6 turns 180 degrees and gets
                // the train, and child 14 gets an unturned parking area.
                vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.eulerAngles = new Vector3(0, vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.eulerAngles.y + 180, 0);
            }
            if (i == 0)
            {
                gameplay.MainPlayer = Instantiate(Train[vehicleNum], vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.position, vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.rotation);
            }
            else
            {
                gameplay.parkingArea[i - 1] = Instantiate(ParkingArea[0], vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.position, vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.rotation);
            }

        }
    }
    public void LoadEnemyTrain()
    {
        gameplay = GetComponent<CarGameplay>();
        for (int i = 0; i < enemyPath.transform.childCount; i++)
        {
            enemyPath.transform.GetChild(i).gameObject.SetActive(false);
        }
        // currentlevel is treated as 1-based, hence the minus one; every path child was just
        // deactivated, so only the ones used below end up active.
        if (enemyPresent[levelSuffle[gameplay.currentlevel - 1]][0] > 0)
        {
            for (int i = 0; i < enemyposition[levelSuffle[gameplay.currentlevel - 1]].Length; i++)
            {
                // EnemyTrain is overwritten each pass and ends holding the last one: row 6
                // {5,19,20} spawns three, and EnemyTrain refers to the one on child 20.
                gameplay.EnemyTrain = Instantiate(enemy[0], enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).transform.position, enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).transform.rotation);
                gameplay.EnemyTrain.transform.GetChild(0).GetComponent<PathFollow>().path = enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).transform.GetChild(0);
                enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).gameObject.SetActive(true);
                gameplay.EnemyTrain.transform.parent = enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).transform;
                enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel - 1]][i]).gameObject.SetActive(true);
            }
        }
    }
}
