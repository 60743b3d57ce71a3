using IXVOTRO.BackgroundServices;
using IXVOTRO.Constants.Background;
using IXVOTRO.Events;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Helpers.Model.ReceiptNote;
using IXVOTRO.Interfaces;
using IXVOTRO.Logic.UsbScannerService;
using IXVOTRO.Messages;
using IXVOTRO.Models.Auth;
using IXVOTRO.Models.ReceiptNote;
using IXVOTRO.Services.Auth;
using IXVOTRO.Services.ExportNavigator;
using IXVOTRO.Services.LocationResolver;
using IXVOTRO.Services.ReceiptNote;
using IXVOTRO.UI.Common.DocumentInformation;
using IXVOTRO.UI.Helpers;
using IXVOTRO.UI.Helpers.KeyboardHelper;
using IXVOTRO.ViewModels.Common;
using IXVOTRO.ViewModels.ReceiveNote;
using IXVOTRO.ViewModels.ReceiveNote.Items;
using IXVOTRO.ViewModels.ReceiveNotePages;
using Solletia.CrashAnalytics;
using Solletia.OBERON.Shared.Common.Constants.ReceiptNote;
using Solletia.OBERON.Shared.Devices.Connections;
using Solletia.OBERON.Shared.DocumentManager.ReceiptNote;
using Solletia.OBERON.Shared.ParameterProxy;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.NumericUpDown;
using Syncfusion.XForms.PullToRefresh;
using System;
using System.Timers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static IXVOTRO.Services.Auth.UserRookieService;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
    }
}
