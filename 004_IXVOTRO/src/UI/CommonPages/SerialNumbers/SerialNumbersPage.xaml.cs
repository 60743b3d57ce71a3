/*
 * Builds a SerialNumbersViewModel from the serial numbers, items, movement type and amount it
 * receives, and makes it the page's binding context. The page forwards its appearing and
 * disappearing events to that view model and disposes it when the page is disposed. Exceptions
 * from construction and disposal are reported through the AppEngine taken from DependencyService,
 * while exceptions from the lifecycle forwarding are discarded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System;
using System.Collections.Generic;
using System.Diagnostics;

using Solletia.CrashAnalytics;

using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Shared.Stock;

using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;

using static IXVOTRO.AppEngine.AppEngine;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    public partial class SerialNumbersPage : ContentPage, IDisposable
    {
        #region Instance Variables
        const string CONST_ClassName = "SerialNumbersPage";
        AppEngine.AppEngine _AppEngine;
        SerialNumbersViewModel _VM;
        #endregion

        #region Constructor

        public SerialNumbersPage(List<SerialNumber> u_SerialNumberList, List<SerialNumberItem> u_SerialNumberItemList,
            MovementDocument_Type.enm_MovementTypes u_MovementType, decimal u_Amount)
        {
            try
            {
                // Initialize services

                this.InitializeComponent();

                // GlobalInstance returns the shared AppEngine rather than creating a new one.
                this._AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);

                this._VM = new SerialNumbersViewModel(u_SerialNumberList, u_SerialNumberItemList, u_MovementType, u_Amount);

                // The page's XAML bindings resolve against this view model.
                this.BindingContext = this._VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Constructor: {1}.", CONST_ClassName, ex.Message));
            }
        }

        #endregion

        #region Overrides

        protected override void OnAppearing()
        {
            // The base handler runs before the view model is called, so platform behaviour happens
            // even if the view model throws.
            base.OnAppearing();

            try
            {
                this._VM.OnAppearing();
            }
            catch (Exception)
            { }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                this._VM.OnDisappearing();
            }
            catch (Exception)
            { }
        }

        #endregion

        #region IDisposable

        bool disposedValue;

        /// <summary>
        /// disposedValue makes repeated calls no-ops, and it is set even when _VM.Dispose throws,
        /// so a failed disposal is not retried.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        // The view model is disposed only on the explicit Dispose path, where
                        // disposing is true.
                        _VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Dispose: {1}.", CONST_ClassName, ex.Message));
                }

                disposedValue = true;
            }
        }

        // Este código se agrega para implementar correctamente el patrón descartable.
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método "Dispose(bool disposing)".
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
