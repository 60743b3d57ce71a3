using IXVOTRO.Models.OrderReceived.OrdersReceived;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {
    }
}
