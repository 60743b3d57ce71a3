using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages;

public partial class OrderReceivedItemPage : ContentPage, IDisposable
{
    
}
