/*
 * Shows one receive note item, with a ReceiveNoteItemViewModel as binding context. The constructor
 * resolves the app engine, creates the view model, binds it and then appends the view from
 * CreateItemDetailsView to fro_StackLayout_Item. Pressing back pops the navigation stack on the
 * main thread. Each time the page leaves view, the selected receive note's item values are
 * recalculated. Dispose releases the view model once.
 */
#region Using Directives

using IXVOTRO.AppEngine;
using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using System.Diagnostics;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion Using Directives


namespace IXVOTRO.UI.ReceiveNotePages
{
    /// <summary>
    /// Displays Receive Note - Item.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNoteItemPage : ContentPage, IDisposable
    {
        #region Const

        /// <summary>
        /// Class Name.
        /// </summary>
        private const string CONST_ClassName = "ReceiveNoteItemPage";

        #endregion Const


        #region Variables

        /// <summary>
        /// App Engine.
        /// </summary>
        private AppEngine.AppEngine _AppEngine;

        /// <summary>
        /// Receive Note Item View Model.
        /// </summary>
        private ReceiveNoteItemViewModel _ReceiveNoteItemViewModel;

        /// <summary>
        /// Disposed flag.
        /// </summary>
        private bool disposedValue;

        #endregion Variables


        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReceiveNoteItemPage()
        {
            // Any setup failure is logged through the app engine's TrackError rather than thrown,
            // so the page can be constructed partly initialized.
            try
            {
                // initialize
                InitializeComponent();
                // The engine is kept in a field because both the constructor's and Dispose's catch
                // blocks report errors through it.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _ReceiveNoteItemViewModel = new ReceiveNoteItemViewModel();

                //set binding context
                this.BindingContext = _ReceiveNoteItemViewModel;

                //set up user interface
                z_Initialize();
            }
            catch (Exception ex)
            {
                //crash analytics
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        #endregion Constructor


        #region Private & Protected Functions

        /// <summary>
        /// OnBackButtonPressed.
        /// </summary>
        /// <returns>Bool.</returns>
        protected override bool OnBackButtonPressed()
        {
            // The pop is queued on the main thread, so this override returns before the navigation
            // actually happens.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The pop is attempted only when the stack holds at least one page.
                if (Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });

            // Returning true marks the back press as handled, so Xamarin.Forms does not also run
            // its default back navigation on top of the queued pop.
            return true;
        }

        /// <summary>
        /// Clean Up.
        /// </summary>
        protected override void OnDisappearing()
        {
            // The base call runs first, so the recalculation happens after the standard
            // disappearing handling.
            base.OnDisappearing();

            try
            {
                // Derived item values are recomputed every time the page leaves view.
                _ReceiveNoteItemViewModel.ReceiveNote_Selected.Recalculate_ItemValues();
            }
            catch (Exception ex)
            {
                // Errors here are only written to the console, not sent to TrackError.
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void z_Initialize()
        {
            // the item's additional text, notice and stock group (ReceiveNoteItemPage.ItemDetailsView), under the menu items
            fro_StackLayout_Item.Children.Add(CreateItemDetailsView());
        }

        #endregion Private & Protected Functions

        #region IDisposable Support

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Bool.</param>
        protected virtual void Dispose(bool disposing)
        {
            // This flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        //dispose user interface
                        _ReceiveNoteItemViewModel.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    //crash analytics
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }

                // The flag is set even when disposing threw, so a failed dispose is never retried.
                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This tells the garbage collector not to run a finalizer for this page.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support
    }
}
