/*
 * A Xamarin.Forms page that lists the serial numbers of a stock movement, backed by a
 * ProductionNumbersViewModel built from the given lists, movement type and amount and set as its
 * binding context. The page's appear and disappear events are forwarded to the view model.
 * Disposing the page disposes the view model once. Errors in construction and disposal go to the
 * app engine's TrackError, with the class name as prefix.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductionNumbersPage : ContentPage, System.IDisposable
    {
        #region Private properties

        /// <summary>
        /// Set once Dispose(bool) has run, so later calls do nothing and the view model is disposed
        /// at most once.
        /// </summary>
        bool disposedValue;

        /// <summary>
        /// Prefix of tracked error messages, e.g. "ProductionNumbersPage - Dispose:
        /// &lt;message&gt;."
        /// </summary>
        private const string CONST_ClassName = "ProductionNumbersPage";

        private AppEngine.AppEngine _AppEngine;
        private ProductionNumbersViewModel _VM;

        #endregion

        #region Constructor of class

        public ProductionNumbersPage(List<SerialNumber> u_SerialNumberList, List<SerialNumberItem> u_SerialNumberItemList, MovementDocument_Type.enm_MovementTypes u_MovementType, decimal u_Amount)
        {
            try
            {

                InitializeComponent();
                // The list's rows: the number and its amount, with the edit and delete tiles of a swipe (ProductionNumbersPage.cs).
                fro_ListView_SerialNumbers.ItemTemplate = new DataTemplate(new SerialNumberItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
                // Used only to report errors from the catch blocks.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                _VM = new ProductionNumbersViewModel(u_SerialNumberList, u_SerialNumberItemList, u_MovementType, u_Amount);
                // Set after the view model exists, so the XAML bindings resolve against it.
                BindingContext = _VM;
            }
            catch (System.Exception UnknownErr)
            {
                _AppEngine.TrackError(UnknownErr, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, UnknownErr.Message));
            }
        }

        #endregion

        #region Events of ContentPage

        protected override void OnAppearing()
        {
            // The base handler runs first; exceptions from the view model are swallowed so the
            // page still appears.
            base.OnAppearing();
            try
            {
                _VM.OnAppearing();
            }
            catch (System.Exception) { }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                _VM.OnDisappearing();
            }
            catch (System.Exception) { }
        }

        #endregion
        #region IDisposable Support


        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // With disposing false nothing is released, but the flag below is still set.
                    if (disposing)
                    {
                        _VM.Dispose();
                    }
                }
                catch (System.Exception UnknownErr)
                {
                    _AppEngine.TrackError(UnknownErr, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, UnknownErr.Message));
                }

                // Set even when the view model's Dispose threw, so a failed dispose is not
                // retried.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
