namespace IXVOTRO.Helpers.MenuItem
{
    /// <summary>
    /// Druh riadku menu: stránka, výber zo zoznamu alebo prepínač.
    /// </summary>
    public enum MenuItemType
    {
        None,
        Page,
        Select,
        Switch
    }

    /// <summary>
    /// Položky hlavného menu; hodnota je MenuItem.ID.
    /// </summary>
    public enum MenuItemsList
    {
        Inventory,
        PriceCheck,
        OrdersReceived,
        ReleaseNotes,
        ReceiveNotes
    }
}
