/*
 * Each time this object is enabled, the assigned Mission object is hidden.
 */
using UnityEngine;

public class DisabledMission : MonoBehaviour
{
    public GameObject Mission;
    void OnEnable()
    {
        Mission.SetActive(false);
    }

}
