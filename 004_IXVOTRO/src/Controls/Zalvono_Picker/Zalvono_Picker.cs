using Xamarin.Forms;

namespace IXVOTRO.Controls.Zalvono_Picker
{
    /// <summary>
    /// Picker subclass with no added members; Zalvono_PickerBehavior attaches only to this type.
    /// </summary>
    public class Zalvono_Picker : Picker
    {
    }
}
