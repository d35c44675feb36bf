using UnityEngine;

/// <summary>
/// Sums straight-line movement per frame, so back-and-forth motion adds to the total.
/// </summary>
public class DistanceTraved : MonoBehaviour
{
    public Transform carController;
    public float distanceCovered;
    Vector3 oldPosition = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // carController must be assigned before Start or this throws.
        oldPosition = carController.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A teleport counts as its full jump distance.
        distanceCovered += Vector3.Distance(carController.gameObject.transform.position, oldPosition);
        oldPosition = carController.gameObject.transform.position;
    }
}
