/// <summary>
/// An amount of cash and gold that purchaseSingleResource adds to the player's.
/// </summary>
public class Resource
{
    public int cash;

    public int gold;
}
