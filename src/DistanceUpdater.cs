/*
 * Each frame copies the DistanceTraved total into this object's Text, cut to whole metres, so 12.8
 * shows "12 m".
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceUpdater : MonoBehaviour
{
    public DistanceTraved distanceScript;
    float distance;
    Text _text;
    void OnEnable()
    {
        _text = GetComponent<Text>();
    }
    void Update()
    {
        distance = distanceScript.distanceCovered;
        _text.text = (int)distance + " m";
    }
}
