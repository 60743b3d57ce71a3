using IXVOTRO.UI.BaseObjects.TabHostPages;
using IXVOTRO.UI.BaseObjects.TabHostPages.EditPage;
using IXVOTRO.UI.OrderPages;
using IXVOTRO.ViewModels.Order;
using IXVOTRO.ViewModels.OrderReceived;
using Solletia.OBERON.Basic.ViewModels.Data;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ProgressBar;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.BLE.Abstractions.EventArgs;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.UI.InputModalPageComponents;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
    }
}
