using IXVOTRO.UI.ReleaseNoteViewModels;
using System.Diagnostics;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.AppEngine;

namespace IXVOTRO.UI.ReleaseNotePages
{ 
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReleaseNoteItemPage : ContentPage, IDisposable
	{
        #region Member Variables
        const string CONST_ClassName = "ReleaseNoteItemPage";

        private AppEngine.AppEngine _AppEngine = null;
        private ReleaseNoteItemViewModel _ReleaseNoteItemViewModel = null;
        private bool disposedValue;
        #endregion


        #region "Constructor"
        /// <summary>
        /// Any failure during construction is caught and logged, so the page can still be created
        /// without a bound view model or engine; members may then be null.
        /// </summary>
        public ReleaseNoteItemPage()
		{
            try
            {
                //Create the xml items & attach them to the class.
                InitializeComponent();


                //Ressolve the AppEngine.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);

                //Create the view model.
                _ReleaseNoteItemViewModel = new ReleaseNoteItemViewModel();

                //Bind the View to the context model.
                BindingContext = _ReleaseNoteItemViewModel;

                //Init all other items;
                z_Initialize();
            }
            catch (Exception exp)
            {
                // If the engine resolve itself threw, _AppEngine is still null here and this call
                // throws out of the constructor.
                _AppEngine.TrackError(exp, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, exp.Message));
            }
        }
        #endregion

        #region "Base Overrides"
        protected override bool OnBackButtonPressed()
        {
            // Popping is queued on the main thread so this override returns at once; returning
            // true stops the platform's default back handling, so this pop is the only navigation.
            Device.BeginInvokeOnMainThread(async () =>
            {

                if (Navigation.NavigationStack.Count > 0)

                {
                    await Navigation.PopAsync();
                }
            });
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Item values are recalculated each time the page is hidden, including when
                // another page is pushed over it, not just on close.
                (_ReleaseNoteItemViewModel ?? BindingContext as ReleaseNoteItemViewModel)?.ReleaseNote_Selected?.Recalculate_ItemValues();
            }

            catch (Exception exp)
            {
                // Errors here are written to the console only, not tracked through the engine.
                Console.WriteLine(exp.ToString());
            }
        }
        #endregion


        #region "Private Methods"
        private void z_Initialize()
        {

        }
        #endregion



        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _ReleaseNoteItemViewModel?.Dispose();
                    }
                }
                catch (Exception exp)
                {
                    _AppEngine?.TrackError(exp, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, exp.Message));
                }


                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // There is no finalizer in this class, so this only stops finalizers of derived types.
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// The item's additional text, its notice and its stock group (ReleaseNoteItemPage.xaml), shown under the fields
    /// of the page built in code (ReleaseNoteItemPage.Layout.cs); it binds to the page's view model.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNoteItemDetailView : ContentView
    {
        public ReleaseNoteItemDetailView()
        {
            InitializeComponent();
        }
    }
}
