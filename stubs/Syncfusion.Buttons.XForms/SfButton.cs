// Stand-in for Syncfusion's SfButton (assembly Syncfusion.Buttons.XForms), which the tree cannot get here.
// A Xamarin.Forms Button: Text, colours, font, Command and Style are the Button's own.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : Button
    {
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Syncfusion.Buttons.XForms.Utils { internal static class NamespaceMarker { } }
