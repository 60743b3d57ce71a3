using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Interfaces;
using IXVOTRO.Messages;
using Solletia.CrashAnalytics;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.NumericUpDown;
using Syncfusion.XForms.PullToRefresh;
using System;
using System.Timers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
    }
}
