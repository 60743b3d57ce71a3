/*
 * Shows the received-order filter settings screen. The constructor builds the XAML controls,
 * resolves the shared AppEngine and binds a new view model, and any failure there is sent to
 * AppEngine.TrackError with a message prefixed by the class name. The back button is overridden to
 * pop the page itself.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.OrderReceivedViewModels;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedFilterSettingsPage : ContentPage
    {
        // 
        // Constants Region
        // 
        #region Constants Region

        private const string CONST_ClassName = "OrderReceivedFilterSettingsPage";

        #endregion Constants Region


        // 
        // Global variables Region
        // 
        #region Global variables Region

        /// <summary>
        /// Reference to the AppEngine.
        /// </summary>      
        private AppEngine.AppEngine _AppEngine;

        /// <summary>
        /// Refenece to the ViewModel bound to OrderReceivedFilterSettingsPage.
        /// </summary>
        private OrderReceivedFilterSettingsViewModel _OrderReceivedFilterSettingsViewModel;

        #endregion Global variables Region


        // 
        // Constructor(s) Region
        // 
        #region Constructor(s) Region

        public OrderReceivedFilterSettingsPage()
        {
            try
            {
                // Builds the controls declared in the XAML, which is compiled ahead of time
                // because of the XamlCompilation attribute.
                InitializeComponent();

                //Get the AppEngine instance.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                //Attach an instance of OrderReceivedFilterSettingsViewModel to UI controls.
                _OrderReceivedFilterSettingsViewModel = new OrderReceivedFilterSettingsViewModel();
                // Child elements inherit this binding context, so the XAML bindings resolve
                // against this page's own view model instance.
                BindingContext = _OrderReceivedFilterSettingsViewModel;
            }
            catch (Exception ex)
            {
                //Track the error through the AppEngine.
                _AppEngine.TrackError
                    (
                        ex,
                        TraceEventType.Error,
                        3,
                        string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message)
                    );
            }
        }

        #endregion Constructor(s) Region


        // 
        // Override method(s) Region
        // 
        #region Override method(s) Region

        protected override bool OnBackButtonPressed()
        {
            // Queues the pop on the UI thread so the override can return at once without awaiting
            // navigation.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Pops only when the navigation stack holds at least one page.
                if (Navigation.NavigationStack.Count > 0)
                    await Navigation.PopAsync();
            });

            // Returning true marks the press as handled, so the platform's default back action
            // does not also run.
            return true;
        }

        #endregion Override method(s) Region

    }
}
