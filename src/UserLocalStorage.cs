using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;

/// <summary>
/// The local store of the user's data, the offline twin of ClientController's web calls: the user, the
/// items and the characters of each local id are kept in PlayerPrefs as JSON.
/// </summary>
public static class UserLocalStorage {

	private static string Key(string name) {
		return Constants.user.KakaoUserId + "_" + name;
	}

	private static List<T> load<T>(string name) {
		string json = PlayerPrefs.GetString(Key(name));
		return json == string.Empty ? new List<T>() : JsonMapper.ToObject<List<T>>(json);
	}

	private static void save<T>(string name, List<T> list) {
		PlayerPrefs.SetString(Key(name), JsonMapper.ToJson(list));
		PlayerPrefs.Save();
	}

	private static float constValue(WildShotConstController._ConstValueType type) {
		return WildShotConstController.constValueArray[(int)type];
	}

	// * 로그인 : loads the const tables, then the user of this local id; the first start creates it with Rosy.
	public static void UserInfo(string localId) {
		WildShotConstController.loadConstFile();

		string json = PlayerPrefs.GetString(localId + "_user");
		if (json != string.Empty) {
			Constants.user = JsonMapper.ToObject<User>(json);
		} else {
			string digits = Regex.Replace(localId, "[^0-9]+", string.Empty);
			Constants.user = new User
			{
				Idx = digits == string.Empty ? 1 : long.Parse(digits),
				KakaoUserId = localId,
				PushId = string.Empty,
				IP = string.Empty,
				DBName = string.Empty,
				Life = (byte)constValue(WildShotConstController._ConstValueType.CONST_VALUE_TYPE_MAX_LIFE),
				LevNum = 1,
				LoginDateTime = DateTime.Now
			};
			BuyCharacter(0);
		}

		// 누적 로그인 회수 : one more for each new day of login.
		if (Constants.user.ContinuityLogin == 0 || Constants.user.LoginDateTime.Date < DateTime.Now.Date) {
			Constants.user.ContinuityLogin++;
		}
		Constants.user.LoginDateTime = DateTime.Now;
		setUserInfo();
	}

	public static void setUserInfo() {
		PlayerPrefs.SetString(Key("user"), JsonMapper.ToJson(Constants.user));
		PlayerPrefs.Save();
	}

	// * 아이템 리스트
	public static void getItem() {
		Constants.itemList.Clear();
		Constants.itemList.AddRange(load<Item>("items"));
	}

	// * 캐릭터 리스트 : the selected character is always in it.
	public static void GetCharacter() {
		if (!load<Character>("characters").Any(t => t.Type == (byte)Constants.selectedCharacterType)) {
			BuyCharacter((int)Constants.selectedCharacterType - 1);
		}
		Constants.characterList.Clear();
		Constants.characterList.AddRange(load<Character>("characters"));
	}

	// * 캐릭터 정보 저장 : level and equipment of one character.
	public static void SaveCharacterInfo(Character character) {
		List<Character> characters = load<Character>("characters");
		characters.RemoveAll(t => t.Idx == character.Idx);
		characters.Add(character);
		save("characters", characters);
	}

	// * 캐릭터 구매 : 1 Ryn, 2 Rina, 3 Max (0 Rosy), with the character's base weapon.
	public static void BuyCharacter(int chaType) {
		List<Character> characters = load<Character>("characters");
		byte type = (byte)(chaType + 1);
		if (characters.Any(t => t.Type == type)) return;

		int weaponIdx = (int)constValue(WildShotConstController._ConstValueType.CONST_VALUE_TYPE_CHARACTER1_BASE_WEAPON_IDX + chaType);
		Item weapon = newItem(weaponIdx);
		ConstCharacter constCharacter = WildShotConstController.info<ConstCharacter>(WildShotConstController._ListType.Character, type);
		characters.Add(new Character
		{
			Idx = characters.Count == 0 ? 1 : characters.Max(t => t.Idx) + 1,
			UserIdx = Constants.user.Idx,
			Type = type,
			CharLevel = 1,
			WeaponIdx = weapon.Idx,
			AttackPower = constCharacter.AddAttackPower,
			AttackSpeed = (short)constCharacter.AddAttackSpeed,
			Magazine = constCharacter.Magazine,
			HP = constCharacter.HP
		});
		save("characters", characters);
	}

	// A new item of one ConstItem row, stored at the end of the user's items.
	private static Item newItem(int constItemIdx) {
		List<Item> items = load<Item>("items");
		ConstItem constItem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, constItemIdx);
		Item item = new Item
		{
			Idx = items.Count == 0 ? 1 : items.Max(t => t.Idx) + 1,
			UserIdx = Constants.user.Idx,
			ItemIdx = constItem.Idx,
			Type = constItem.Type,
			Value1 = constItem.Value1,
			Value2 = constItem.Value2,
			Value3 = constItem.Value3,
			Value4 = constItem.Value4,
			ItemLevel = 1
		};
		items.Add(item);
		save("items", items);
		return item;
	}

	// * 상점 아이템 구매 : type 1 grants that ConstItem.
	public static void ShopBuyItem(int type, int constItemIdx) {
		if (type != 1) throw new NotImplementedException();
		ClientController.buyItem = newItem(constItemIdx);
		Constants.itemList.Add(ClientController.buyItem);
	}

	public static void ShopSellItemOrPet(long itemIdx) { throw new NotImplementedException(); }
	public static void ItemLevelUp(long itemIdx, string materialIdxCsv) { throw new NotImplementedException(); }
	public static void ItemGradeUP(long itemIdx) { throw new NotImplementedException(); }
}
