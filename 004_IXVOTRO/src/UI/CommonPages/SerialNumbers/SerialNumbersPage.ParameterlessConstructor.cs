/*
 * Adds a parameterless constructor that builds the XAML-compiled page from its markup.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SerialNumbersPage : ContentPage
    {
        public SerialNumbersPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
