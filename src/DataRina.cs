/// <summary>
/// Character record preset with fixed starting values, or copied field by field from another
/// CharData.
/// </summary>
public class DataRina : CharData
{
    public DataRina()
    {
        name = "Rina";
        charSpriteId = "lyn03";
        level = 1;
        weaponDamage = 15;
        buffType = 1;
        critical = 5;
    }
    /// <summary>
    /// Copies all six fields from data; a null argument throws NullReferenceException.
    /// </summary>
    public DataRina(CharData data)
    {
        name = data.name;
        charSpriteId = data.charSpriteId;
        level = data.level;
        weaponDamage = data.weaponDamage;
        buffType = data.buffType;
        critical = data.critical;

    }
}
