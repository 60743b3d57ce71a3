/*
 * A Xamarin.Forms page for one received-order item whose XAML binds to a new
 * OrderReceivedItemViewModel. The constructor loads an item-detail template into a content view
 * and resolves the AppEngine, whose TrackError logs failures. Each time the page leaves the
 * screen, the selected order's item values are recalculated. Dispose releases the view model once.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using Solletia.OBERON.Shared;
using Syncfusion.SfImageEditor.XForms;

using IXVOTRO.AppEngine;
using IXVOTRO.UI.OrderReceivedViewModels;
using Syncfusion.XForms.TabView;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedItemPage : ContentPage, IDisposable
    {

        #region -------------------- CONSTRUCTORS -------------------------------

        /// <summary>
        /// Prefix for the messages sent to TrackError, naming which class failed.
        /// </summary>
        private const string CONST_ClassName = "OrderReceivedItemPage";


        //Globals
        private AppEngine.AppEngine _AppEngine = null;
        private OrderReceivedItemViewModel _VM = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public OrderReceivedItemPage()
        {
            try
            {
                // Initializations 
                InitializeComponent();
                // Must follow InitializeComponent, which creates the named content view that
                // receives the template's content.
                fro_ContentView_ItemDetails.Content = (View)new ItemDetailTemplate().LoadDataTemplate();
                this._AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                this._VM = new OrderReceivedItemViewModel();
                // XAML bindings on this page resolve against the view model from here on.
                this.BindingContext = _VM;

                this.z_Initialize();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // The pop is only queued on the main thread, so this method returns before the
            // navigation finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Navigation.NavigationStack.Count > 0)
                    await Navigation.PopAsync();
            });

            // Returning true marks the back press as handled, so the platform does not navigate
            // back as well.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Also runs after the back-button pop; failures here go only to the console, not
                // TrackError.
                _VM.OrderReceived_Selected.Recalculate_ItemValues();
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

        }

        #endregion


        #region -------------------- INITIALIZE ---------------------------------

        /// <summary>
        /// Initialization of all auxiliary global variables.
        /// </summary>
        private void z_Initialize()
        {

        }



        #endregion


        #region -------------------- DISPOSE ------------------------------------

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        this._VM.Dispose();
                    }
                }

                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // Set even when disposing the view model throws, so later calls never retry it.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}
