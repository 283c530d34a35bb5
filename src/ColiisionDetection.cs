/*
 * Ends the level as failed when a collider tagged Player enters this trigger, but only while level
 * 4 is selected.
 */
using UnityEngine;

public class ColiisionDetection : MonoBehaviour
{
    GameplayController gpc;

    void Start()
    {
        gpc = FindObjectOfType<GameplayController>();
    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && gpc.SelectedLevelInfo.LevelNo == 4)
        {
            gpc.ShowLevelFailed();
        }
    }
}
