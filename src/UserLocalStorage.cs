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
		// Each item is also kept as the record "item<Idx>" that ItemStorng_RemodelPlay reads, its fields in the server's order.
		foreach (Item t in list.OfType<Item>()) {
			PlayerPrefs.SetString("item" + t.Idx, string.Join(",", t.Idx, t.UserIdx, t.ItemIdx, t.Type, t.Value1, t.Value2, t.Value3, t.Value4, t.Exp, t.ItemLevel));
		}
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

		// 누적 로그인 회수 : one more for each new day of login, in rounds of the 30 attendance days.
		if (Constants.user.ContinuityLogin == 0 || Constants.user.LoginDateTime.Date < DateTime.Now.Date) {
			Constants.user.ContinuityLogin = (byte)(Constants.user.ContinuityLogin % 30 + 1);
			// 출석 보상 : that day's ConstAttendance row, as ApperUI labels it (1 gold, 2 ruby, 10–13 a coupon).
			ConstAttendance day = WildShotConstController.constAttendanceList.First(t => t.Days == Constants.user.ContinuityLogin);
			switch (day.Type) {
			case 1: Constants.user.Gold += day.TypeIdx; break;
			case 2: Constants.user.Ruby += day.TypeIdx; break;
			case 10: Constants.user.ItemExpertCoupon++; break;
			case 11: Constants.user.ItemBasicCoupon++; break;
			case 12: Constants.user.PetExpertCoupon++; break;
			case 13: Constants.user.PetBasicCoupon++; break;
			}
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

	// * 캐릭터 리스트 : the owned characters; the selected one is always among them (else the first owned is selected).
	public static void GetCharacter() {
		Constants.characterList.Clear();
		Constants.characterList.AddRange(load<Character>("characters"));
		if (!Constants.characterList.Any(t => t.Type == (byte)Constants.selectedCharacterType)) {
			Constants.selectedCharacterType = (WildShotConstController._CharacterType)Constants.characterList[0].Type;
		}
	}

	// * 캐릭터 정보 저장 : level and equipment of one character.
	public static void SaveCharacterInfo(Character character) {
		List<Character> characters = load<Character>("characters");
		characters[characters.FindIndex(t => t.Idx == character.Idx)] = character;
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

	// * 상점 아이템 구매 : type 1 grants that ConstItem; a draw (shop row 13–26) picks one of the ConstItem rows of its
	// kind (the row's pets or else weapons) and grade (high draws 13/15/17/19 grade 3–4, normal ones 1–2, boxes 21–26
	// grade type-21 within 1–4); the treasure (1001) gives medals, no item.
	public static void ShopBuyItem(int type, int constItemIdx) {
		if (type == ShopItemPluckBtnManager.TYPE_TREASURE) return;
		if (type != 1) {
			byte kind = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, type).ItemType == (byte)WildShotConstController._ITEM_STATES._PET
				? (byte)WildShotConstController._ITEM_STATES._PET : (byte)WildShotConstController._ITEM_STATES._WEAPON;
			bool high = type == 13 || type == 15 || type == 17 || type == 19;
			int grade = Math.Min(Math.Max(type - 21, 1), 4);
			ConstItem[] rows = WildShotConstController.constItemList.Where(t => t.Type == kind && (type >= 21 ? t.Grade == grade : (t.Grade >= 3) == high)).ToArray();
			constItemIdx = rows[UnityEngine.Random.Range(0, rows.Length)].Idx;
		}
		ClientController.buyItem = newItem(constItemIdx);
		Constants.itemList.Add(ClientController.buyItem);
	}

	// * 아이템/펫 판매 : the caller takes the item out of itemList and credits its gold.
	public static void ShopSellItemOrPet(long itemIdx) {
		List<Item> items = load<Item>("items");
		items.RemoveAll(t => t.Idx == itemIdx);
		save("items", items);
	}

	// The raised item goes to the end of the stored items and of itemList (LevelupEffect reads the last one).
	private static void raiseItem(List<Item> items, Item item) {
		items.Remove(item);
		items.Add(item);
		save("items", items);

		Constants.itemList.Remove(Constants.getItem(item.Idx));
		ClientController.GradeItem = item;
		Constants.itemList.Add(item);
	}

	// * 아이템 강화 : the materials are used up and give their exp (base by grade, more by level) to the item, which
	// rises a level for each ConstLevelUp step of its grade up to the grade's cap and goes to the end of itemList.
	// The caller takes the materials out of itemList and pays the gold.
	public static void ItemLevelUp(long itemIdx, string materialIdxCsv) {
		List<Item> items = load<Item>("items");
		Item item = items.First(t => t.Idx == itemIdx);
		int grade = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).Grade;
		int exp = item.Exp;
		foreach (string materialIdx in materialIdxCsv.Split(',')) {
			Item material = items.First(t => t.Idx == long.Parse(materialIdx));
			int baseExp = (int)constValue(WildShotConstController._ConstValueType.CONST_VALUE_TYPE_ITEM_EXP_1 + 1
				- WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, material.ItemIdx).Grade);
			exp += baseExp * material.ItemLevel / (int)constValue(WildShotConstController._ConstValueType.CONST_VALUE_TYPE_ITEM_EXP_CONST_RATE) + baseExp;
			items.Remove(material);
		}
		while (item.ItemLevel < constValue(WildShotConstController._ConstValueType.CONST_VALUE_TYPE_ITEM_MAX_LEVEL_1 + grade - 1)) {
			ConstLevelUp levelUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, Math.Max(1, (int)item.ItemLevel));
			int maxExp = new int[] { levelUp.ItemExp1, levelUp.ItemExp2, levelUp.ItemExp3, levelUp.ItemExp4, levelUp.ItemExp5, levelUp.ItemExp6 }[grade - 1];
			if (exp < maxExp) break;
			exp -= maxExp;
			item.ItemLevel++;
		}
		item.Exp = (short)exp;
		raiseItem(items, item);
	}

	// * 아이템 개조 : the item becomes the ConstItem of the next grade with the same kind, owner and place among them
	// (level and exp kept) and goes to the end of itemList. The caller takes the medals.
	public static void ItemGradeUP(long itemIdx) {
		List<Item> items = load<Item>("items");
		Item item = items.First(t => t.Idx == itemIdx);
		ConstItem constItem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx);
		List<ConstItem> same = WildShotConstController.constItemList.Where(t => t.Type == constItem.Type && t.CharacterType == constItem.CharacterType && t.Grade == constItem.Grade).ToList();
		List<ConstItem> next = WildShotConstController.constItemList.Where(t => t.Type == constItem.Type && t.CharacterType == constItem.CharacterType && t.Grade == constItem.Grade + 1).ToList();
		if (next.Count > 0) {
			constItem = next[same.IndexOf(constItem) % next.Count];
			item.ItemIdx = constItem.Idx;
			item.Value1 = constItem.Value1;
			item.Value2 = constItem.Value2;
			item.Value3 = constItem.Value3;
			item.Value4 = constItem.Value4;
		}
		raiseItem(items, item);
	}
}
