/*
 * Constructs a Xamarin.Forms content page whose layout comes from its compiled XAML markup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrdersReceivedPage : ContentPage, IDisposable
{
    #region Constructors

    public OrdersReceivedPage()
    {
        // Builds the XAML-defined elements; named elements stay null until this call runs.
        InitializeComponent();
    }

    #endregion
}
