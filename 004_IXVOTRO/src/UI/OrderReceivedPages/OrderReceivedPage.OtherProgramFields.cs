/*
 * Holds the private state of the order-received page, a compiled-XAML content page that is also
 * disposable. The state covers boolean flags for loading, scanners, views, popups and photos, a
 * selected-index marker, two opacity levels, two view-name keys, a cancellation source, and the
 * lists that hold document header information and purchase-order states.
 */
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.Behaviors.ListViewBehaviors;
using IXVOTRO.Helpers.Behaviors.ValidationBehaviors;
using IXVOTRO.Helpers.Controls;
using IXVOTRO.Helpers.CustomEventArgs;
using IXVOTRO.Helpers.Extensions;
using IXVOTRO.Helpers.Interfaces;
using IXVOTRO.Helpers.TranslatorHelpers;
using IXVOTRO.UI.Settings;
using IXVOTRO.WebServiceConnector.DataSendObjects.V62;
using CommunityToolkit.Mvvm.DependencyInjection;
using Solletia.CrashAnalytics;
using Solletia.OBERON.ApplicationEnvironment.Enums;
using Solletia.OBERON.ApplicationEnvironment.Interfaces;
using Solletia.OBERON.Basic;
using Solletia.OBERON.Basic.Enums;
using Solletia.OBERON.Devices.Camera;
using Solletia.OBERON.Devices.Camera.Interfaces;
using Solletia.OBERON.Stock.Basic;
using Solletia.OBERON.Stock.BusinessObjects.Wooba;
using Solletia.OBERON.Stock.Operation;
using Solletia.OBERON.Stock.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfPullToRefresh.XForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        #region Private fields and properties
        #region Private fields
        private bool _bIsLoadingServerData;
        private bool _bEnableQRScanner;
        /// <summary>
        /// -1 is outside every zero-based index, so until it is assigned it points at no item of
        /// the detailed view.
        /// </summary>
        private int _iDetailedViewSelectedIndex = -1;
        private bool _bEnableBarcodeScanner;
        private List<WebServiceConnector.DataReceiveObjects.DocumentReceptionPartialMandatoryFields> _lstDocumentReceptionHeaderInformationList;
        /// <summary>
        /// Xamarin.Forms opacity runs from 0 to 1; this value draws a view fully opaque, while
        /// _OPACITY_DARK at 0.25 lets three quarters of what is behind show through.
        /// </summary>
        private const double _OPACITY_FULL = 1;
        private bool _bHideUpdateQuantity;
        private bool _bPopupClosed = false;
        private readonly IAddEditPopupViewModel _objAddEditPopupViewModel;
        private ItemEventArgs _objItemEventArgs;
        private bool _bAllowBatch = false;
        private OrderReceivedViewModel _objOrderReceivedViewModel;
        private bool _bEnableItemDescriptionScanner;
        /// <summary>
        /// Readonly and created with the page, so the collection instance is never replaced; only
        /// its contents can change.
        /// </summary>
        private readonly ObservableCollection<string> _shardedBarCodeSource = new ObservableCollection<string>();
        private const string HEADER_VIEW = "Header";
        private PopupParameters popupParameterObj;
        private const double _OPACITY_DARK = 0.25;
        private bool _bHasSelectedWarehouse;
        private const string LINE_VIEW = "Line";
        private bool _bHideSelectedDetail;
        private bool _bAddEditView;
        private bool _bIsLineDetailView;
        private bool _bScannerSetupWarningDisplayed = false;
        private bool _bReset;
        /// <summary>
        /// No source is created here, so it stays null until one is assigned, and its token cannot
        /// be taken before that.
        /// </summary>
        private CancellationTokenSource _cancel;

        private bool _bHasTakenPhoto = false;
        #endregion Private fields

        #region Private properties
        /// <summary>
        /// Null until a list is assigned.
        /// </summary>
        private List<PurchaseOrderState> PODocumentSource { get; set; }
        #endregion
        #endregion
    }
}
