/*
 * On click, starts an AliPay order for shop type 30.
 */
using UnityEngine;

public class OneClickUPMax : MonoBehaviour {


	public void OnClick()
	{
		Constants.ShopType = 30;
		Constants.InAppItem = "TOOL2";
		AliPay.Pay((int)Constants.ShopType , Constants.InAppItem);
	}
}
