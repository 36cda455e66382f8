using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Text MoneyText;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateMoneyText()
    {
        MoneyText.text = Bank.Instance.Money.ToString();
    }

    /// <summary>
    /// Pays 100 coins for money picked up in the world.
    /// </summary>
    public void CollectMoney2()
    {
        Bank.Instance.CollectMoney(100);
        UpdateMoneyText();
    }
}
