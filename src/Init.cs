/*
 * On start, wipes all PlayerPrefs, including the saved gift stage.
 */
using UnityEngine;

public class Init : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();       
    }

}
