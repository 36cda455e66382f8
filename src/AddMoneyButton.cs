/*
 * A button click requests a coin video ad through AndroidTool, passing AddMoney as the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddMoneyButton : MonoBehaviour {
    void Start() {
        transform.GetComponent<Button>().onClick.AddListener(AddButtonClick);
    }

    void AddButtonClick() {
            AndroidTool.single.CallAdEvent(AndroidToolEnum.coinvideo,AddMoney);
    }
    void AddMoney(){
        // The reward is fixed at 200, and the money text is refreshed afterwards.
        Bank.Instance.CollectMoney(200);
        UIManager.Instance.UpdateMoneyText();
    }
}
