/*
 * Holds a stock card's id, name, card number, cash-register code and optional picture for a
 * location view. FromStockCard copies these fields from the card and sets HasImage from whether
 * image bytes exist. It then wraps the bytes in a stream-based ImageSource, catching and logging
 * image failures apart from copy failures.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.CompanyDataClasses;
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.AppEngine.Security;
using IXVOTRO.AppEngine.StockClasses;
using IXVOTRO.Messages.Common.StockCard;
using IXVOTRO.Messages.Security;
using IXVOTRO.Presenters.Common.StockCard.Location;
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

namespace IXVOTRO.Models.Common.StockCard.Location
{
    public class StockCardLocationModel : BaseModel
    {
        long idNum;
        string name;
        string number;
        string cashRegisterCode;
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
                // Returning on a null card keeps the previous values rather than clearing them.
                if (u_StockCard == null)
                    return;
                IDNum = u_StockCard.IDNum;
                Name = u_StockCard.Name;
                Number = u_StockCard.CardNumber;
                CashRegisterCode = u_StockCard.CashRegisterCode;
                // Any non-null ImageData, even zero bytes long, sets HasImage to true.
                HasImage = u_StockCard.ImageData == null ? false : true;
                // When HasImage is false, Image is not reset, so a value from an earlier call
                // remains.
                if (HasImage)
                {
                    try
                    {
                        // Each stream request runs the lambda again and wraps the card's same byte
                        // array in a fresh MemoryStream, which keeps the card reachable through
                        // the image source.
                        Image = ImageSource.FromStream(() => { return new MemoryStream(u_StockCard.ImageData); });
                    }
                    catch (Exception e)
                    {
                        // Catching here lets the text fields set above survive an image failure.
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - From_StockCard - Image conversion error: {e.Message}.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the image step land here; fields assigned before the failing
                // read keep their new values.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - StockCardLocation From_StockCard - conversion error: {ex.Message}.");
            }
        }
    }
}
