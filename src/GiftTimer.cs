/*
 * Runs a staged online-gift countdown and stores the stage in the PlayerPrefs key "GiftTime".
 * OnEnable sets the wait for the saved stage. The Time coroutine shows m:ss on this Text and then
 * reveals child 0 with a claim label. GetGift pays coins, sets the next wait and advances the
 * stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GiftTimer : MonoBehaviour
{
    public GameObject Message;
    public int TotalTime;
    int MInt;
    int SInt;

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("GiftTime"))
        {
            if (PlayerPrefs.GetInt("GiftTime") == 5)
            {
                transform.parent.gameObject.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("GiftTime") == 1)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                TotalTime = 5 * 60;
            }
            else if (PlayerPrefs.GetInt("GiftTime") == 2)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                TotalTime = 10 * 60;

            }
            else if (PlayerPrefs.GetInt("GiftTime") == 3)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                TotalTime = 15 * 60;
            }
            // The countdown restarts from the full wait for the stage, because the remaining time
            // is not saved when the object is disabled.
            StartCoroutine(Time());
        }
    }


    IEnumerator  Time()
    {
        // Counts down once per second, 300 showing as "5:00", and stops once the gift is ready.
        while (TotalTime > 0)
        {
            // For example, 125 seconds gives 2 and 5, shown as "2:05".
            MInt = (TotalTime / 60);
            SInt = TotalTime % 60;
            this.transform.GetComponent<Text>().text = MInt + ":" + SInt.ToString("00");
            yield return new WaitForSeconds(1f);
            TotalTime--;
            // The decrement comes after the wait, so "0:01" is the last time shown before the
            // claim label.
            if (TotalTime <= 0)
            {
                Debug.Log("计时结束，可以领在线礼包");
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetComponent<Text>().text = "领取";
            }
        }
    }

    void Update()
    {

    }

    public void GetGift()
    {
        Debug.Log("GiftTime:"+PlayerPrefs.GetInt("GiftTime"));
        // The first claim pays 25, waits 180 seconds and creates the key at 0, which no branch
        // below matches.
        if (!PlayerPrefs.HasKey("GiftTime"))
        {
            TotalTime = 3 * 60;
            Bank.Instance.CollectMoney(25);
            PlayerPrefs.SetInt("GiftTime", 0);
            transform.GetChild(0).gameObject.SetActive(false);
        }
         // Stages 1 to 4 pay 50, 100, 200 and 300; stage 4 hides the parent instead of setting a
         // new wait.
         if (PlayerPrefs.GetInt("GiftTime") == 1)
        {
            Bank.Instance.CollectMoney(50);
            transform.GetChild(0).gameObject.SetActive(false);
            TotalTime = 5 * 60;
        }
        
        else if (PlayerPrefs.GetInt("GiftTime") == 2)
        {
            Bank.Instance.CollectMoney(100);
            transform.GetChild(0).gameObject.SetActive(false);
            TotalTime = 10 * 60;
            
        }

        else if (PlayerPrefs.GetInt("GiftTime") == 3)
        {
            Bank.Instance.CollectMoney(200);
            transform.GetChild(0).gameObject.SetActive(false);
            TotalTime = 15 * 60;
        }
        else if (PlayerPrefs.GetInt("GiftTime") == 4)
        {
            Bank.Instance.CollectMoney(300);
            transform.GetChild(0).gameObject.SetActive(false);
            UIManager.Instance.UpdateMoneyText();
            transform.parent.gameObject.SetActive(false);
        }
        UIManager.Instance.UpdateMoneyText();
        Message.SetActive(true);
        Debug.Log("领完礼包插屏视频");
        AndroidTool.single.Ad3Func();
        if (PlayerPrefs.HasKey("GiftTime")){
            // The key therefore ends at 1 after the first claim and at 5 after the stage-4 claim.
            PlayerPrefs.SetInt("GiftTime",PlayerPrefs.GetInt("GiftTime")+1);
        }
        // After the stage-4 claim hides the parent, this object is inactive, and Unity will not
        // start a coroutine on an inactive object.
        if (gameObject.activeInHierarchy)
            StartCoroutine(Time());
    }
}
