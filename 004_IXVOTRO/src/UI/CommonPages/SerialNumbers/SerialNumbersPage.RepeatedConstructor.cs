/*
 * Loads the compiled XAML layout, then binds it to a new view model that is given this page.
 */
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SerialNumbersPage : ContentPage
    {
        public SerialNumbersPage()
        {
            InitializeComponent();

            // Passes null as the first argument, with the ! operator suppressing the nullable
            // warning.
            BindingContext = new SerialNumbersViewModel(null!, this);
        }
    }
}
