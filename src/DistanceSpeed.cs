/*
 * Speeds up a spline mover and the animations of its Fish-tagged children while the Player is
 * within a set distance, and restores normal speed otherwise. Start caches the mover and the
 * player and collects the fish. LateUpdate measures the distance each frame and uses the isNear
 * flag so that speeds change only when the player crosses the threshold, not on every frame.
 */
using UnityEngine;

public class DistanceSpeed : MonoBehaviour
{
    public SWS.splineMove Move;
    public float CurrentDistance;
    public GameObject Player;
    public bool isNear;
    public float MinDistanceToSpeedUp = 30;
    public float NormalSpeed = 1.5f;
    public float FastSpeed = 3;
    public GameObject[] Fishes;
    // Start is called before the first frame update
    void Start()
    {
        Move = gameObject.GetComponent<SWS.splineMove>();
        Player = GameObject.FindGameObjectWithTag("Player");
        Move.ChangeSpeed(NormalSpeed);
        // Two passes over the direct children: the first counts the Fish-tagged ones to size the
        // array, and the second fills it in the same order.
        int index = 0;
        for (int i = 0; i < this.transform.childCount; i++)
        {
            var child = this.transform.GetChild(i).gameObject;
            if (child.CompareTag("Fish"))
            {
                index += 1;
            }
        }
        Fishes = new GameObject[index];
        index = 0;
        for (int i = 0; i < this.transform.childCount; i++)
        {
            var child = this.transform.GetChild(i).gameObject;
            if (child.CompareTag("Fish"))
            {
                Fishes[index] = child;
                index += 1;
            }
        }
    }
    /// <summary>
    /// Sets the speed on the legacy Animation state named Motion and the Animator float Speed,
    /// whichever of the two each fish has; null entries are skipped.
    /// </summary>
    void ChangeAnimationSpeed(float sp)
    {
        for (int i = 0; i < Fishes.Length; i++)
        {
            var currentAnimatedObject = Fishes[i];
            if (currentAnimatedObject != null)
            {
                if (currentAnimatedObject.GetComponent<Animation>() != null)
                    currentAnimatedObject.GetComponent<Animation>()["Motion"].speed = sp;
                if (currentAnimatedObject.GetComponent<Animator>() != null)
                    currentAnimatedObject.GetComponent<Animator>().SetFloat("Speed", sp);
            }
        }
    }
    private void LateUpdate()
    {
        CurrentDistance = Vector3.Distance(Player.transform.position, transform.position);
        // The comparison is strict, so a distance exactly equal to the threshold counts as far.
        if (CurrentDistance < MinDistanceToSpeedUp)
        {
            if (isNear == false)
            {
                isNear = true;
                Move.ChangeSpeed(FastSpeed);
                ChangeAnimationSpeed(3);
            }
        }
        else
        {
            if (isNear == true)
            {
                isNear = false;
                Move.ChangeSpeed(NormalSpeed);
                ChangeAnimationSpeed(1);
            }
        }
    }
}
