/*
 * Finishes the current mission when a Player-tagged collider enters while TargetIndex equals
 * MissionIndex.
 */
using UnityEngine;

public class MissionTarget : MonoBehaviour
{
    public GameObject MissionObject;
    public int TargetIndex;
    void OnTriggerEnter(Collider other){
        if (other.tag == "Player" && MissionObject.GetComponent<Mission>().MissionIndex == TargetIndex){
            MissionObject.GetComponent<Mission>().MissionFinish();
        }
    }
}
