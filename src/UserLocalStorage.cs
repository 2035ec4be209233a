using System;

/// <summary>
/// The local store of the user's data, the offline twin of ClientController's web calls.
/// </summary>
public static class UserLocalStorage {

	public static void UserInfo(string localId) { throw new NotImplementedException(); }
	public static void setUserInfo() { throw new NotImplementedException(); }
	public static void getItem() { throw new NotImplementedException(); }
	public static void GetCharacter() { throw new NotImplementedException(); }
	public static void SaveCharacterInfo(Character character) { throw new NotImplementedException(); }
	public static void BuyCharacter(int chaType) { throw new NotImplementedException(); }
	public static void ShopBuyItem(int type, int constItemIdx) { throw new NotImplementedException(); }
	public static void ShopSellItemOrPet(long itemIdx) { throw new NotImplementedException(); }
	public static void ItemLevelUp(long itemIdx, string materialIdxCsv) { throw new NotImplementedException(); }
	public static void ItemGradeUP(long itemIdx) { throw new NotImplementedException(); }
}
