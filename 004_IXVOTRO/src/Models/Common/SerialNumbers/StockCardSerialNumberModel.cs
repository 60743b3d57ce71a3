/*
 * Shows a stock card together with an amount. FromStockCard copies the card's id, number, name and
 * unit and takes the amount from the caller. AmountWithUnit combines amount and unit for display
 * and is raised again whenever either of them changes.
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
using System.Xml.Serialization;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.Common.SerialNumbers
{
    public class StockCardSerialNumberModel : BaseModel
    {
        long idNum;
        string name;
        string unit;
        decimal amount;
        string number;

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
        public string Unit
        {
            get { return unit; }
            set
            {
                SetProperty(ref unit, value);
                // AmountWithUnit has no setter or backing field, so the Unit and Amount setters
                // must announce it for bound views to refresh.
                OnPropertyChanged("AmountWithUnit");
            }
        }
        public decimal Amount
        {
            get { return amount; }
            set
            {
                SetProperty(ref amount, value);
                OnPropertyChanged("AmountWithUnit");
            }
        }
        public string AmountWithUnit
        {
            get
            {
                // A unit that starts with a digit is put in brackets so it does not read as part
                // of the number. Amount 5 with Unit "10kg" gives "5 [10kg]", Unit "kg" gives "5
                // kg", and a null or empty unit gives "5 " with a trailing space.
                string unit_ = !String.IsNullOrEmpty(Unit) && Char.IsDigit(Unit[0]) ? $" [{Unit}]" : Unit;
                return $"{Amount} {unit_}";
            }
        }
        public string Number
        {
            get { return number; }
            set { SetProperty(ref number, value); }
        }
        internal void FromStockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard, decimal u_Amount)
        {
            try
            {
                // A null card returns without touching any property, and the amount argument is
                // then ignored.
                if (u_StockCard == null)
                    return;
                IDNum = u_StockCard.IDNum;
                Number = u_StockCard.CardNumber;
                Name = u_StockCard.Name;
                Unit = u_StockCard.Unit;
                // Amount is set last, from the argument rather than from the card.
                Amount = u_Amount;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - StockCardSerialNumbers From_StockCard - conversion error: {ex.Message}.");
            }
        }
    }
}
