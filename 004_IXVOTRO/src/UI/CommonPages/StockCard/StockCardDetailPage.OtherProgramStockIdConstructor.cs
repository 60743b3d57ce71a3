/*
 * Builds the stock card detail page for a single stock id, with a detail model that carries only
 * that id and an empty variant list.
 */
using IXVOTRO.Services.Broker.StockCard;
using System;
using IXVOTRO.Models.Common.StockCard;
using Xamarin.Forms;
using static IXVOTRO.Models.Common.StockCard.StockCardDetail;
using Solletia.Basic.Functions;
using Solletia.OBERON.Shared.Tools;
using static Solletia.OBERON.Shared.Tools.CachedValue;
using System.Collections.Generic;
using Solletia.OBERON.Shared.Services.Utilities;
using Solletia.OBERON.Devices.DevicesAndroid.Gallery.Tools;
using IXVOTRO.Services.Utilities;
using IXVOTRO.Models.Common.Transaction;
using IXVOTRO.Templates.InputPopup;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    public partial class StockCardDetailPage : ContentPage, IDisposable
    {
        public StockCardDetailPage(int StockID)
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so it replaces any title set in the page markup.
            this.Title = StockCardCaption.DetailPageTitle;

            // Only StockID is set here; every other detail field keeps its default.
            StockCardDetail = new StockCardDetailModel() { StockID = StockID };
            // Starts as an empty list rather than null.
            StockCardVariantList = new List<StockCardVariantModel>();
        }
    }
}
