/*
 * Each frame, collects this pickup once the player is within 2 units, then destroys it.
 */
using UnityEngine;

public class MoneyTrigger : MonoBehaviour {
    public GameObject Player ;
    void Start () {
        
    }

    void Awake () {
       if(Player == null){
           // When no player is assigned, falls back to finding the player by object name.
           Player = GameObject.Find("Player_FPSController").gameObject; 
       }	
    }

    void Update () {
      if(Player != null){ 
        if(Vector3.Distance(transform.position,Player.transform.position)<2){
            print(Vector3.Distance(transform.position,Player.transform.position));

            UIManager.Instance.CollectMoney2();
            Destroy(gameObject);
        }

      }
    }
}
