/*
 * Tracks how many wheel-tagged colliders currently overlap the finish trigger by raising the
 * shared manager's FinishPointwheelCount on entry and lowering it on exit.
 */
using UnityEngine;

public class FinishPoint : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        // The postfix increment prints the old wheelcount, then raises it.
        print(MountainLevelManager._levelManagerInstance.wheelcount++);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("wheel"))
        {
            MountainLevelManager._levelManagerInstance.FinishPointwheelCount++;
            print(MountainLevelManager._levelManagerInstance.wheelcount++);
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("wheel"))
        {
            MountainLevelManager._levelManagerInstance.FinishPointwheelCount--;
        }

    }
}
