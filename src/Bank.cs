/// <summary>
/// Holds the player's coins.
/// </summary>
public class Bank
{
    public static Bank Instance = new Bank();
    public int Money;

    public void CollectMoney(int amount)
    {
        Money += amount;
    }
}
