/*
 * Gives the stock card detail page a parameterless constructor that builds its XAML-declared
 * controls.
 */
namespace IXVOTRO.UI.CommonPages.StockCard;

using System;
using Solletia.OBERON.Shared.CommonValidation.Product.StockCard;
using OBERON.Stock.HandlingEntry.CommonUIComponents.AdditionalProperties.Color.Popup;
using OBERON.Stock.HandlingEntry.CommonUIComponents.AdditionalProperties.Color.Popup.ViewModel;
using Syncfusion.SfComboBox.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.UI.CommonViewModels.StockCard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockCardDetailPage : ContentPage, IDisposable
{
    public StockCardDetailPage()
    {
        // Generated from the page's XAML; named control fields stay null until this call has run.
        InitializeComponent();
    }
}
