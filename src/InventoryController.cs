/*
 * Keeps the coin and cash balances, loading them from PlayerPrefs on Awake and writing each change
 * back through the balance events. A store purchase adds its item quantity as coins by raising the
 * coin event, which comes back to CoinBalanceChanged.
 */
using UnityEngine;
using Midelio;
using System.Globalization;

public class InventoryController : Singleton<InventoryController>
{
    public int _coins;
	public int _cash;
	
	public string Coins
	{
		get
		{
			// N0 with the invariant culture gives grouped whole numbers, so 1234567 shows as
			// 1,234,567.
			return _coins.ToString("N0", CultureInfo.InvariantCulture);
		}
	}
	
	public string Cash
	{
		get
		{
			return _cash.ToString("N0", CultureInfo.InvariantCulture);
		}
	}
	
	public override void Awake()
	{
		base.Awake();
		_coins  = PlayerPrefs.GetInt("Coins", 0);
        _cash  = PlayerPrefs.GetInt("Cash", 0);
	}
	
	private void OnEnable()
    {
        BFStoreEvents.OnItemPurchaseSucceed += ItemPurchased; 
	    GameEvents.OnCoinBalanceChanged += CoinBalanceChanged;
	    GameEvents.OnCashBalanceChanged += CashBalanceChanged;
    }
    
    private void OnDisable()
    {
        BFStoreEvents.OnItemPurchaseSucceed -= ItemPurchased;
	    GameEvents.OnCoinBalanceChanged -= CoinBalanceChanged;
	    GameEvents.OnCashBalanceChanged -= CashBalanceChanged;
    }
    
    void ItemPurchased(Item item)
    {
		GameEvents.CoinBalanceChanged(item.Quantity);
    }
	
	void CoinBalanceChanged(int amount)
	{
		_coins += amount;
		PlayerPrefs.SetInt("Coins", _coins);
	}
	
	void CashBalanceChanged(int amount)
	{
		_cash += amount;
		PlayerPrefs.SetInt("Cash", _cash);
        // Only gains add to TotalCash, so spending never lowers the score reported to the
        // leaderboard.
        if(amount>0)
        {
            int totalCash =  PlayerPrefs.GetInt("TotalCash", 0);
            totalCash+=amount;
            PlayerPrefs.SetInt("TotalCash", totalCash);
            string key = "YOUR_LEADERBOARD_ID_TOTAL_CASH";
            Social.ReportScore(totalCash, key, (bool result) => {});
        }
	}
}
