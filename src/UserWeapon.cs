/// <summary>
/// A weapon of the player: hasWeapon reports owned, and hasNewWeapon looks for owned weapons still
/// marked new.
/// </summary>
public class UserWeapon
{
    public string id;

    public bool owned;

    public bool isNew;

    public bool hasWeapon()
    {
        return this.owned;
    }
}
