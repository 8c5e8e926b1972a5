public class WeaponConfiguration
{
    public class ShopItem
    {
        // The id of the weapon that the item sells.
        public string id;
    }
}
