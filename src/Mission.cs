/*
 * Tracks a linear list of missions. Child 0's text shows the current objective. MissionFinish
 * advances the index, shows child 1, pays 200 coins and requests an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour
{
    public int MissionIndex=0;
    /// <summary>
    /// Entry i is the objective for MissionIndex i; the last entry is a closing message.
    /// </summary>
    string[] MissionText = {"乘上一辆车", "打开小地图",  "到处逛逛","点击右上角切换武器", "打开手机", "前往山顶寻宝", "捡起路人掉落的钱",
"“爆头”一次","找到恐龙雕塑","你完成了所有任务，自由探索吧!" };
    void Start()
    {
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = MissionText[0];
        transform.GetComponent<Button>().onClick.AddListener(MissionButtonClick);
    }
    void MissionButtonClick(){
        transform.GetChild(0).gameObject.SetActive(true);
        Debug.Log("点击任务按钮插屏");
        AndroidTool.single.Ad2Func();
    }

   public void MissionFinish(){
       Debug.Log("完成任务插屏");
       AndroidTool.single.Ad2Func();
       Debug.Log("MissionIndex"+MissionIndex+ "——Finish");
       transform.GetChild(1).gameObject.SetActive(true);
       MissionIndex++;
       transform.GetChild(0).GetChild(0).GetComponent<Text>().text = MissionText[MissionIndex];
       Bank.Instance.CollectMoney(200);
       Debug.Log("AddMoney");
       UIManager.Instance.UpdateMoneyText();
       Debug.Log(MissionIndex);
       // Reaching index 2 schedules that mission's own completion after 10 seconds, so it needs no
       // trigger.
       if (MissionIndex==2){
           Invoke("MissionFinish",10f);
       }
   }
}
