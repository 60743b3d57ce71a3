/*
 * Binds a picker view model to the page and forwards the page's appearing and disappearing events
 * to it. Exceptions are logged through the resolved app engine instead of being rethrown. The back
 * button is handled here by popping the navigation stack.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.OrderReceivedViewModels;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedStatePickerPage : ContentPage
    {
        #region CONST
        /// <summary>
        /// Prefixes constructor error messages so logged failures name this page.
        /// </summary>
        private const string CONST_ClassName = "OrderReceivedStatePickerPage";
        #endregion

        #region FIELD DECLARATION
        private AppEngine.AppEngine _AppEngine;
        private OrderReceivedStatePickerViewModel _VM;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Builds the view before creating and binding the view model; any failure goes to
        /// TrackError with severity 3.
        /// </summary>
        public OrderReceivedStatePickerPage()
        {
            try
            {
                InitializeComponent();
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new OrderReceivedStatePickerViewModel();
                BindingContext = _VM;
            }
            catch (System.Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                _VM.OnAppearing();
            }
            catch (System.Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, "OnAppearing - " + ex.Message + ".");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                _VM.OnDissapearing();
            }
            catch (System.Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, "OnDisappearing - " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Returning true marks the press as handled, so Xamarin.Forms does not also run its
        /// default back navigation; the pop is queued on the main thread and skipped when the stack
        /// is empty.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                    await Navigation.PopAsync();
            });
            return true;
        }
    }
}
