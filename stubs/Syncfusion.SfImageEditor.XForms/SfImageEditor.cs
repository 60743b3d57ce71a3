// Stand-in for Syncfusion's SfImageEditor (assembly Syncfusion.SfImageEditor.XForms), which the tree cannot get
// here. The tree declares it in XAML with no properties and calls nothing on it: an empty view.
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public class SfImageEditor : ContentView
    {
    }
}
