/// <summary>
/// Adds value to the stored credit balance, which starts at 0.
/// </summary>
public class CurrencyController
{
	public static void CreditBalance(int value)
	{
		CPlayerPrefs.SetInt("credit_balance", CPlayerPrefs.GetInt("credit_balance", 0) + value);
	}
}
