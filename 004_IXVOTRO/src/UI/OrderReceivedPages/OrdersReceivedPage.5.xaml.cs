using IXVOTRO.I18N;
using IXVOTRO.Models.OrderReceived.OrdersReceived;
using IXVOTRO.UI.Main;
using IXVOTRO.UI.OrderReceivedPages.ModalPages;
using IXVOTRO.ViewModels.OrderReceived.OrdersReceived;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersReceivedPage : ContentPage, IDisposable
    {
    }
}
