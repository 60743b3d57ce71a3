/*
 * Xamarin.Forms page whose constructor only loads its compiled XAML layout and adds no other
 * behavior.
 */
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.EditImage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditImagePage : ContentPage
    {
        public EditImagePage()
        {
            // Builds the controls declared in XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
