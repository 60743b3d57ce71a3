/*
 * Plain data for one menu row: id, type, glyph icon and font, caption, text and number values, and
 * switch state flags, without change notification.
 */
namespace IXVOTRO.Helpers.MenuItem
{
    public class MenuItem
    {
        public int ID { get; set; }
        public MenuItemType MenuItemType { get; set; }
        public string ImageGlyph { get; set; }
        public string FontFamily { get; set; }
        public string Caption { get; set; }
        public string ValueText { get; set; }
        public int ValueInt { get; set; }
        public bool SwitchCheckedBool { get; set; }
        public bool SwitchEnabledBool { get; set; }
    }
}
