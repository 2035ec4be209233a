// Stand-in for the native AliPay payment bridge: no payment service is here, so every payment answers unpaid.
using UnityEngine;

public static class AliPay
{
	// -1: nothing paid; else the ShopType of the pack that was paid (only a test sets it).
	public static int buyMoneySuccess = -1;
	public static bool isBuyMoneyFailed;
	public static bool isBuyMoneyCancelled;

	public static void Pay(int shopType, string itemId)
	{
		Debug.Log("AliPay: pay " + itemId + " for shop type " + shopType + ": unpaid");
		isBuyMoneyFailed = true;
	}

	public static void Moregame()
	{
		Debug.Log("AliPay: more games");
	}

	public static void Exitgame()
	{
		Debug.Log("AliPay: exit game");
		Application.Quit();
	}
}
