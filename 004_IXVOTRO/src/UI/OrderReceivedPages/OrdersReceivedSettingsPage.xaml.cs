/*
 * Settings page for received orders: the constructor resolves the shared app engine, binds a new
 * settings view model and reports startup exceptions through the engine, and the hardware back
 * button pops the page itself.
 */
using IXVOTRO.AppEngine;
using Solletia;
using Solletia.Basic;
using Microsoft.Extensions.DependencyInjection;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersReceivedSettingsPage : ContentPage
    {
        private readonly string CONST_ClassName = "OrdersReceivedSettingsPage";

        private readonly AppEngine.AppEngine _AppEngine;
        private OrderReceivedViewModels.OrdersReceivedSettingsViewModel lc_WM;

        public OrdersReceivedSettingsPage()
        {
            try
            {
                InitializeComponent();
                
                // GlobalInstance returns the one shared engine, not a new instance for each page.
                _AppEngine	=	DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
                                
                lc_WM	= new OrderReceivedViewModels.OrdersReceivedSettingsViewModel();


                BindingContext	=	lc_WM;
            }
            catch (Exception e)
            {
                // The exception is logged with the class name prefix and not rethrown.
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - Constructor: {1}.", CONST_ClassName, e.Message));    
            }
        }

        protected override bool OnBackButtonPressed()
        {
            //Descativação do Voltar Físico
            Device.BeginInvokeOnMainThread(async () =>
            {
                // PopAsync runs only while the stack holds pages.
                if (Navigation.NavigationStack.Count > 0)
                    await Navigation.PopAsync();
            });

            // Returning true marks the press as handled, so the default back navigation does not
            // also run.
            return true;
        }
    }
}
