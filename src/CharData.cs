/// <summary>
/// Plain data holder for one character: a name, a sprite id string and four integer stats, each
/// with a get/set pair that reads or writes the matching public field. The parameterless
/// constructor leaves the numbers at 0 and the strings empty, so subclasses can fill the fields
/// themselves. The six-argument constructor assigns each argument to its field.
/// </summary>
public class CharData
{
    public static int MAX_LEVEL = 10;
    public int level;
    public int weaponDamage;
    public int buffType;
    public int critical;

    public string name = string.Empty;
    public string charSpriteId = string.Empty;

    public CharData()
    {

    }
    public CharData(string name, string charSpriteId, int level, int weaponDamage, int buffType, int critical)
    {
       this.name = name;
       this.charSpriteId = charSpriteId;
       this.level = level;
       this.weaponDamage = weaponDamage;
       this.buffType = buffType;
       this.critical = critical;
    }
   
    public string getName()
    {
        return this.name;
    }
    public void setName(string name)
    {
        this.name = name;
    }
    public string getCharSpriteId()
    {
        return this.charSpriteId;
    }
    public void setCharSpriteId(string charSpriteId)
    {
        this.charSpriteId = charSpriteId;
    }
    public int getLevel()
    {
        return this.level;
    }
    public void setLevel(int level)
    {
        this.level = level;
    }
    public int getWeaponDamage()
    {
        return this.weaponDamage;
    }
    public void setWeaponDamage(int weaponDamage)
    {
        this.weaponDamage = weaponDamage;
    }
    public int getBuffType()
    {
        return this.buffType;
    }
    public void setBuffType(int buffType)
    {
        this.buffType = buffType;
    }
    /// <summary>
    /// The field is an int and is widened to float on return, while setCritical still takes an int,
    /// so a stored 5 comes back as 5.0f.
    /// </summary>
    public float getCritical()
    {
        return this.critical;
    }
    public void setCritical(int critical)
    {
        this.critical = critical;
    }
}
