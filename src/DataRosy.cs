/// <summary>
/// Character record preset with fixed starting values, or copied field by field from another
/// CharData.
/// </summary>
public class DataRosy : CharData
{
    public DataRosy()
    {
		name = "Rosy";
        charSpriteId = "u.i_05";
        level = 1;
        weaponDamage = 10;
        buffType = 1;
        critical = 5;
    }
    /// <summary>
    /// Copies all six fields from data; a null argument throws NullReferenceException.
    /// </summary>
    public DataRosy(CharData data)
    {
        name = data.name;
        charSpriteId = data.charSpriteId;
        level = data.level;
        weaponDamage = data.weaponDamage;
        buffType = data.buffType;
        critical = data.critical;
    }
    
}
