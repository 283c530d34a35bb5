/*
 * Counts level kills in the static CounterOfHuman_TopWater, which other scripts compare against
 * kill targets. DeathCall counts deaths whose parent is tagged Human_TopWater on levels 0, 3, 6
 * and 9, or LargeFish on levels 1, 4, 7 and 10. DeathIn2ndLev counts any death whose parent is
 * tagged SmallFish or LargeFish, whatever the level.
 */
using UnityEngine;

public class LevHandling : MonoBehaviour {

	int LevNO;
	int LockedFrom;


	void Start () {
		LevNO = PlayerPrefs.GetInt ("LevelNo");
		LockedFrom = PlayerPrefs.GetInt ("LockedFrom");
		// With several LevHandling objects in a scene, each Start resets the shared count to zero.
		CounterOfHuman_TopWater = 0;
    }

    public FishName Name;
	/// <summary>
	/// Static, so the count is shared across all LevHandling instances; Start resets it for each
	/// level.
	/// </summary>
	public static int CounterOfHuman_TopWater;


    void DeathCall(GameObject DestroyingGameObject)
    {
        if (DestroyingGameObject.transform.parent.tag == "Human_TopWater") {
            // Example: with LevNO 6 a Human_TopWater death adds one; with LevNO 7 it adds nothing.
            if (LevNO == 0 || LevNO == 3 || LevNO == 6 || LevNO == 9)
            {
                CounterOfHuman_TopWater++;
            }
        }
        if (DestroyingGameObject.transform.parent.tag == "LargeFish") {
            if (LevNO == 1 || LevNO == 4 || LevNO == 7 || LevNO == 10)
            {
                CounterOfHuman_TopWater++;
            }
        }
    }

    void AttackDeathCal()
    {
    }

    void DeathIn2ndLev(GameObject DestroyingGameObject)
    {
        Debug.Log("%%%%%%%%%%%%%% " + DestroyingGameObject);
        Debug.Log("%%%%%% Name %%%%%%%% " + DestroyingGameObject.name);
        Debug.Log("%%%%%% Tag %%%%%%%% " + DestroyingGameObject.tag);
        Debug.Log("%%%%%% Tag %%%%%%%% " + DestroyingGameObject.name);
        Debug.Log("%%%%%% Tag %%%%%%%% " + DestroyingGameObject.transform.parent          .name);
        Debug.Log("%%%%%% Tag %%%%%%%% " + DestroyingGameObject.transform.parent.tag);
        if (DestroyingGameObject.transform.parent.tag == "SmallFish" || DestroyingGameObject.transform.parent.tag == "LargeFish")
        {
            CounterOfHuman_TopWater++;

        }
    }


    
}
