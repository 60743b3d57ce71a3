/*
 * Shows a settings page with a QR code bound to its view model and a fixed 500 by 500 barcode
 * size. On Android it sends the hardware back button to the view model's asynchronous GoBack.
 * Constructor errors are reported through the app engine taken from the DependencyService.
 */
using System;
using System.Diagnostics;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using IXVOTRO.AppEngine;
using IXVOTRO.UI.SettingsViewModels;

namespace IXVOTRO.UI.SettingsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebServiceQRCodePage : ContentPage
    {
        #region Konstanten

        /// <summary>
        /// Used as the prefix of error messages so their source can be identified.
        /// </summary>
        private const string
            CONST_ClassName = "WebServiceQRCodePage";

        #endregion Konstanten

        #region Membervariablen

        public WebServiceQRCodeViewModel
            _VM;
        private AppEngine.AppEngine
            _AppEngine;

        #endregion Membervariablen

        #region Konstruktor / Destruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public WebServiceQRCodePage()
        {
            try
            {
                InitializeComponent();

                // AppEngine aus dem DependencyService holen
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                // ViewModel initialisieren
                _VM = new WebServiceQRCodeViewModel();
                BindingContext = _VM;

                // Höhe und Breite des Barcodes festlegen
                fro_QRCodeView.BarcodeOptions.Height = 500;
                fro_QRCodeView.BarcodeOptions.Width = 500;
            }
            catch (Exception Exception)
            {
                _AppEngine.TrackError(Exception,
                    TraceEventType.Error,
                    3,
                    $"{CONST_ClassName} - Constructor: {Exception.Message}.");
            }
        }

        #endregion Konstruktor / Destruktor

        #region Methoden

        /// <summary>
        /// BackButtonPressed auf Android überschreiben und Navigation auslösen
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // OnBackButtonPressed must return its bool right away, so GoBack is queued on the
                // main thread instead of being awaited here.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _VM.GoBack();
                });
            }
            
            // Returning true marks the press as handled on every platform, so the default back
            // navigation never runs; on Android the page leaves only through GoBack.
            return true;
        }

        #endregion Methoden
    }
}
