// Stand-in for Syncfusion's SfRotator (assembly Syncfusion.SfRotator.XForms), which the tree cannot get here.
// The tree declares it in XAML with no properties and calls nothing on it: an empty view.
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    public class SfRotator : ContentView
    {
    }
}
