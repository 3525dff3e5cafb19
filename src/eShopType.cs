/// <summary>
/// Shop ids of the normal shop table (ShopConfig.shop); the code only groups by them.
/// </summary>
public enum eNormalShop
{
}

/// <summary>
/// Shop ids of the quick shop table (ShopQuickConfig.shop).
/// </summary>
public enum eQuickShop
{
}
