/*
 * Builds the receive-notes page. The constructor creates one RequestManager over a
 * BaseWebRepository and hands it to both the ReceiveNoteHandler and the ViewCellCommands that
 * supply the product item template, so note logic and list-cell actions share one request path.
 * Handlers are created before InitializeComponent, and the steps that touch XAML-named elements
 * (the busy indicator, the lines list, the binding helpers) run after it. The page binds to the
 * handler's selected receive note and answers the handler's save requests with
 * SaveReceivedProduct.
 */
using System;
using IXVOTRO.Injection;
using IXVOTRO.Logic;
using IXVOTRO.Logic.APIRequests;
using IXVOTRO.Logic.BarcodeHandlers;
using IXVOTRO.Models.ReceiveNote.Products;
using Solletia.CrashAnalytics;
using Solletia.CrashAnalytics.Handlers;
using Solletia.OBERON.Pages;
using Solletia.OBERON.Shared;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.Models.TBS;
using Solletia.OBERON.Shared.Defaults.SettingItems;
using IXVOTRO.Models.ReceiveNote.ReceiveNotes;
using Syncfusion.SfPopupLayout.XForms;
using Solletia.OBERON.Shared.Cards.Models;
using Solletia.OBERON.Stock.Models.Doc;
using Syncfusion.XForms.ProgressBar;
using System.Net.Http;
using IXVOTRO.UI.AddProductPages;
using ZXing.Net.Mobile.Forms;
using IXVOTRO.UI.Pages;

using ZXing;
using IXVOTRO.UI.Templates.Cells;
using IXVOTRO.UI.Templates.Cells.DevextremeGridItem;
using IXVOTRO.UI.PopUpPages;
using Solletia.OBERON.Shared.Defaults;
using Solletia.OBERON.Basic;
using Syncfusion.XForms.Popup;
using ZXing.Common;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlFilePath("UI\\ReceiveNotePages\\ReceiveNotesPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotesPage : ContentPage, IDisposable
    {
        public ReceiveNotesPage()
        {
            LogProvider.WriteInput($"Input ReceiveNotesPage", typeof(ReceiveNotesPage));

            // Registered before InitializeComponent so the Syncfusion controls declared in XAML
            // are created under the license.
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            _viewHandler = new CultureViewHandler();

            _requestManager = new RequestManager(new BaseWebRepository());

            _receiveNoteHandler = new ReceiveNoteHandler(requestManager: _requestManager);
            // Save requests raised by the handler are routed back to this page's
            // SaveReceivedProduct.
            _receiveNoteHandler.OnSaveProductRequested += SaveReceivedProduct;

            ViewCellCommands viewCellCommands = new ViewCellCommands(_requestManager);
            _productItemDataTemplate = viewCellCommands.GetProductItemDataTemplatePage();


            _scanPageHandler = new ScanPageHandler();

            this._scanPageHandler = new ScanPageHandler();
            this._configScanSettingHandler = new ConfigScanSettingHandler();
            this._bindingContextHandler = new BindingContextHandler();

            // Named elements such as SfBusyIndicator and _ListView_ReceiveNoteLines exist only
            // after this call, so every line below that uses them must stay after it.
            InitializeComponent();

            this.Title = sDeliveryNote;

            _handleBinding = new HandleBinding(this, _receiveNoteHandler);
            _bindingContextHandler.BindingNavigationStackProvider(this.Navigation.NavigationStack, this);



            // Binds to the item the handler holds at this moment.
            this.BindingContext = _receiveNoteHandler.ReceiveNoteSelectedItem;

            SfBusyIndicator.BusyContentView.Title = DefaultsInfo.waitingText;

            SfBusyIndicator.BusyContentView.Title = "";
            SfBusyIndicator.IsBusy = false;


            // The lines list starts hidden, and uneven rows let each product cell size to its own
            // content.
            _ListView_ReceiveNoteLines.IsVisible = false;
            _ListView_ReceiveNoteLines.HasUnevenRows = true;


            ReceiveNoteLabels();
        }




        private readonly CultureViewHandler _viewHandler;

        private ReceiveNoteHandler _receiveNoteHandler;


        /// <summary>
        /// This one instance is shared by the receive note handler and the cell commands.
        /// </summary>
        private readonly RequestManager _requestManager;

        private readonly DataTemplate _productItemDataTemplate;
        private readonly ScanPageHandler _scanPageHandler;

        private readonly ConfigScanSettingHandler _configScanSettingHandler;
        private readonly BindingContextHandler _bindingContextHandler;

        private readonly HandleBinding _handleBinding;
    }
}
