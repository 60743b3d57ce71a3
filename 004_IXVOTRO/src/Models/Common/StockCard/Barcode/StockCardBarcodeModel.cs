/*
 * Holds a stock card's identifying data, barcodes and optional picture for a barcode view.
 * FromStockCard copies the id, name, card number, cash-register code and barcode array. It then
 * sets HasImage from whether image bytes exist, and only after that builds Image from those bytes.
 * A separate catch logs an image failure apart from the rest of the copy.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.CompanyDataClasses;
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.AppEngine.Security;
using IXVOTRO.AppEngine.StockClasses;
using IXVOTRO.Messages.Common.StockCard;
using IXVOTRO.Messages.Security;
using IXVOTRO.Presenters.Common.StockCard.Barcode;
using IXVOTRO.WebService.WebServiceClasses;
using IXVOTRO.WebService.WebServiceClasses.Classes_Stock;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.DataForm;
using Syncfusion.XForms.DataForm.Editors;
using Syncfusion.XForms.TabView;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.Common.StockCard.Barcode
{
    public class StockCardBarcodeModel : BaseModel
    {
        long idNum;
        string name;
        string number;
        string cashRegisterCode;
        string[] barcodes;
        ImageSource image;
        bool hasImage;

        public long IDNum
        {
            get { return idNum; }
            set { SetProperty(ref idNum, value); }
        }
        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }
        public string Number
        {
            get { return number; }
            set { SetProperty(ref number, value); }
        }
        public string CashRegisterCode
        {
            get { return cashRegisterCode; }
            set { SetProperty(ref cashRegisterCode, value); }
        }
        public string[] Barcodes
        {
            get { return barcodes; }
            set { SetProperty(ref barcodes, value); }
        }
        public ImageSource Image
        {
            get { return image; }
            set { SetProperty(ref image, value); }
        }
        public bool HasImage
        {
            get { return hasImage; }
            set { SetProperty(ref hasImage, value); }
        }
        internal void FromStockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                // A null card leaves every property as it was.
                if (u_StockCard == null)
                    return;
                IDNum = u_StockCard.IDNum;
                Name = u_StockCard.Name;
                Number = u_StockCard.CardNumber;
                CashRegisterCode = u_StockCard.CashRegisterCode;
                Barcodes = u_StockCard.BarCodes;
                // HasImage is true for any non-null byte array, including an empty one.
                HasImage = u_StockCard.ImageData == null ? false : true;
                // Image is assigned only inside this branch, so a card without image data leaves
                // any earlier Image in place while HasImage becomes false.
                if (HasImage)
                {
                    try
                    {
                        // The lambda captures the card and opens a new MemoryStream over its bytes
                        // each time the image source asks for a stream; decoding happens when the
                        // image is loaded, not during this call.
                        Image = ImageSource.FromStream(() => { return new MemoryStream(u_StockCard.ImageData); });
                    }
                    catch (Exception e)
                    {
                        // Errors caught here are logged, and the fields already copied and
                        // HasImage stay set.
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - From_StockCard - Image conversion error: {e.Message}.");
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - StockCardBarcode From_StockCard - conversion error: {ex.Message}.");
            }
        }
    }
}
