/*
 * Pairs a key with a display name; ToString returns Name, so text rendering shows the name.
 */
namespace IXVOTRO.Models.PickerItem
{
    public class PickerItem
    {
        public string Key { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
