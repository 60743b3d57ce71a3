/*
 * Gives the stock card detail page a parameterless constructor that only builds its XAML-defined
 * view.
 */
using System;

using Xamarin.Forms;

using IXVOTRO.UI.CommonViewModels.StockCard;


namespace IXVOTRO.UI.CommonPages.StockCard;


public partial class StockCardDetailPage : ContentPage, IDisposable
{
    #region Constructors

    public StockCardDetailPage()
    {
        // Named XAML elements stay null until this call creates them.
        this.InitializeComponent();
    }


    #endregion

}
