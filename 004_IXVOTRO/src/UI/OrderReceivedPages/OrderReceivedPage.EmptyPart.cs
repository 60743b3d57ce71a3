using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ProgressBar;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.BLE.Abstractions.EventArgs;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
    }
}
