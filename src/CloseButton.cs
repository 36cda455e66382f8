/*
 * A click on this object's Button deactivates its parent, closing the panel that holds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseButton : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(Close);
    }
    void Close(){
        transform.parent.gameObject.SetActive(false);
    }

   
}
