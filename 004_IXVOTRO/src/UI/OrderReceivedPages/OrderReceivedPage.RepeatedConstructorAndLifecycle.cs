using System;
using IXVOTRO.UI.OrderReceivedViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        public OrderReceivedPage()
        {
            InitializeComponent();
            this.BackgroundImageSource = NavigationService.BackgroundImage;
            // The view model is created here and again in OnAppearing after a release. Its
            // navigation is bound to this page's Navigation.
            this.BindingContext = new OrderReceivedViewModel(Navigation);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (this.BindingContext == null)
            {
                this.BindingContext = new OrderReceivedViewModel(Navigation);
            }
        }

        protected override void OnDisappearing()
        {
            // Disposes the view model and clears the context every time the page leaves view.
            // Re-showing this same instance gets a new context from OnAppearing.
            if (this.BindingContext is IPageBindingContext pageBindingContext)
            {
                pageBindingContext.ManualDispose();
                this.BindingContext = null;
            }
        }
    }
}
