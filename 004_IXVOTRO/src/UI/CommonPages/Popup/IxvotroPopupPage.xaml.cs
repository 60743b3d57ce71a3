/*
 * Shows a popup page whose XAML bindings read from a view model wrapping the caller's data.
 */
using IXVOTRO.UI.CommonViewModels.Popup;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IxvotroPopupPage : PopupPage
    {
        public IxvotroPopupPage(object data)
        {
            InitializeComponent();
            // Each page instance builds its own view model from the data passed in.
            BindingContext = new IxvotroPopupViewModel(data);
        }
    }
}
