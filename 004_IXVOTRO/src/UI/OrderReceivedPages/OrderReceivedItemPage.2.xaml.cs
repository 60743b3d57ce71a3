using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrderReceivedItemPage : ContentPage, IDisposable
{
    
}
