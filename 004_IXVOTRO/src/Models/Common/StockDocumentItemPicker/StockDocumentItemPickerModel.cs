/*
 * Holds one stock document line for a picker list and exposes it as bindable properties plus
 * display strings. From_StockDocumentItem first calls z_FromStockCard to copy the card's identity,
 * unit and image. It then overwrites the variant, GUID, discount, amount, unit and prices from the
 * document item, so the document's values win wherever both set a field. Each setter returns early
 * on an unchanged value; otherwise it raises events for the computed strings that read it, then
 * its own event. The price strings read the currency mark from _AppEngine configuration on every
 * get.
 */
using Solletia.OBERON.Stock.StockCards;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace IXVOTRO.Models.Common.StockDocumentItemPicker
{
    public class StockDocumentItemPickerModel
        : BaseModel
        , IDisposable
    {
        #region private properties

        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing more.
        /// </summary>
        private bool disposedValue;
        private string _GUID;
        private long _IDNum;
        private string _Name;
        private string _VariantName;
        private string _Number;
        private string _CashRegisterCode;
        private decimal _PriceWithVAT;
        private decimal _PriceInActionWithVAT;
        private decimal _PriceInActionDiscount;
        private ImageSource _Image;
        private string _Amount;
        private string _Unit;
        private bool _HasImage;
        #endregion private properties

        #region Constructors
        public StockDocumentItemPickerModel()
        {

        }

        #endregion Constructors

        #region Properties
        public string GUID
        {
            get { return _GUID; }
            set
            {
                // Every setter returns here on an equal value, so assigning the same value twice
                // raises no change event.
                if (string.Equals(_GUID, value))
                    return;
                _GUID = value;

                OnPropertyChanged(nameof(GUID));
            }
        }

        public long IDNum
        {
            get { return _IDNum; }
            set
            {
                if (_IDNum == value)
                    return;
                _IDNum = value;

                OnPropertyChanged(nameof(IDNum));
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value))
                    return;
                _Name = value;

                OnPropertyChanged(nameof(Name));
            }
        }

        public string VariantName
        {
            get { return _VariantName; }
            set
            {
                if (string.Equals(_VariantName, value))
                    return;
                _VariantName = value;

                OnPropertyChanged(nameof(VariantName));
            }
        }

        public string Number
        {
            get { return _Number; }
            set
            {
                if (string.Equals(_Number, value))
                    return;
                _Number = value;

                // NumberWithCashRegisterCode is computed from Number and CashRegisterCode, so both
                // setters raise its event as well.
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged(nameof(Number));
            }
        }

        public string CashRegisterCode
        {
            get { return _CashRegisterCode; }
            set
            {
                if (string.Equals(_CashRegisterCode, value))
                    return;

                _CashRegisterCode = value;
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged(nameof(CashRegisterCode));
            }
        }

        public string NumberWithCashRegisterCode
        {
            get
            {
                // Equal values, including both null, show only the number, with null turned into
                // an empty string. Otherwise both are joined: "100" and "A1" give "100 - A1", and
                // a null number with "A1" gives " - A1".
                if (Number == CashRegisterCode)
                    return Number ?? ""; // Pri artiklih brez kode se ne izpiše koda
                else
                    return Number + " - " + CashRegisterCode;
            }
        }

        public string PriceWithCurrency
        {
            get
            {
                // Two decimals in the current culture, so 12.5 gives "12.50", then a space and the
                // currency mark.
                return string.Format("{0:0.00}", PriceWithVAT) + " " + _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCodeMark;
            }
        }

        public decimal PriceWithVAT
        {
            get { return _PriceWithVAT; }
            set
            {
                if (decimal.Equals(_PriceWithVAT, value))
                    return;
                _PriceWithVAT = value;

                OnPropertyChanged(nameof(PriceWithCurrency));
                OnPropertyChanged(nameof(PriceWithVAT));
            }
        }

        public decimal PriceInActionWithVAT
        {
            get { return _PriceInActionWithVAT; }
            set
            {
                if (decimal.Equals(_PriceInActionWithVAT, value))
                    return;
                _PriceInActionWithVAT = value;

                OnPropertyChanged(nameof(PriceInActionWithVATWithDiscount));
                OnPropertyChanged(nameof(PriceInActionWithVAT));
            }
        }

        public decimal PriceInActionDiscount
        {
            get { return _PriceInActionDiscount; }
            set
            {
                if (decimal.Equals(_PriceInActionDiscount, value))
                    return;
                _PriceInActionDiscount = value;

                // Changing the discount can switch Show_PriceInActionWithVATWithDiscount between
                // true and false, so its event is raised here too.
                OnPropertyChanged(nameof(Show_PriceInActionWithVATWithDiscount));
                OnPropertyChanged(nameof(PriceInActionWithVATWithDiscount));
                OnPropertyChanged(nameof(PriceInActionDiscount));
            }
        }

        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                if (object.Equals(_Image, value))
                    return;
                _Image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        public string Amount
        {
            get { return _Amount; }
            set
            {
                if (string.Equals(_Amount, value))
                    return;
                _Amount = value;

                OnPropertyChanged(nameof(AmountEvidenceWithUnit));
                OnPropertyChanged(nameof(Amount));
            }
        }

        public string Unit
        {
            get { return _Unit; }
            set
            {
                if (string.Equals(_Unit, value))
                    return;
                _Unit = value;

                OnPropertyChanged(nameof(AmountEvidenceWithUnit));
                OnPropertyChanged(nameof(Unit));
            }
        }

        public bool HasImage
        {
            get
            {
                return _HasImage;
            }
            set
            {
                if (_HasImage == value)
                    return;
                _HasImage = value;

                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged(nameof(HasImage));
            }
        }

        public bool HasNotImage
        {
            get
            {
                // Negation of HasImage for bindings that need the opposite visibility; the
                // HasImage setter raises this event.
                return !HasImage;
            }
        }

        public string AmountEvidenceWithUnit
        {
            get
            {
                // A null or empty unit is shown as is. A leading digit adds
                // brackets, for example, "2" and "5L" give "2  [5L]".
                string s_FormattedUnit = !string.IsNullOrEmpty(Unit) && char.IsDigit(Unit[0]) ? " [" + Unit + "]" : Unit;
                return Amount + " " + s_FormattedUnit;
            }
        }

        public bool Show_PriceInActionWithVATWithDiscount
        {
            get
            {
                // Only an exact zero hides the action price; any positive or negative discount
                // shows it.
                if (PriceInActionDiscount == 0)
                    return false;
                else
                    return true;
            }
        }

        public string PriceInActionWithVATWithDiscount
        {
            get
            {
                // The discount is written with no decimals and the price with two. A discount of
                // 15 and a price of 9.9 give " 15%  9.90 " followed by the currency mark.
                return " " + string.Format("{0:0}", PriceInActionDiscount) + "%  " + string.Format("{0:0.00}", PriceInActionWithVAT) + " " + _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCodeMark;
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Fills the model from a stock card and one of its document items, card first, because the
        /// document item then replaces unit and discount. Any exception goes to
        /// _AppEngine.TrackError, and the fields set before it remain. A null u_DocumentItem, for
        /// example, stops right after the card values are copied.
        /// </summary>
        internal void From_StockDocumentItem(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard, Solletia.OBERON.Shared.Common.Document.DocumentItem u_DocumentItem)
        {
            Solletia.Basic.Exceptions.ZalvonoException crash_info = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            try
            {
                // z_FromStockCard never sets VariantName, so an empty variant name on the document
                // item leaves whatever VariantName the model already had.
                z_FromStockCard(u_StockCard);

                // Specifičnost tukaj: tvorimo si svoj informativni prikaz dokumenta, je pa morda je bolj sistemsko rešitev implementirati samo v appliku

                if (!string.IsNullOrEmpty(u_DocumentItem.VariantName))
                    VariantName = u_DocumentItem.VariantName;

                GUID = u_DocumentItem.RecordGUID;
                // The document item's discount is assigned right after the card's, so the document
                // value is the one kept and the one the events finally report.
                PriceInActionDiscount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;
                PriceInActionDiscount = u_DocumentItem.Discount;


                // IsUnitOther selects which amount, unit and discounted price are shown. Both
                // branches take the undiscounted price from Price_WithVAT_WithoutDiscount_Unit.
                // The Unit set here replaces the card's unit from z_FromStockCard.
                if (u_DocumentItem.IsUnitOther)
                {
                    Amount = u_DocumentItem.Amount_UnitOther.ToString();
                    Unit = u_DocumentItem.UnitOther.Name;
                    PriceWithVAT = u_DocumentItem.Price_WithVAT_WithoutDiscount_Unit;
                    // With a zero discount the action price is not assigned, so it keeps its
                    // earlier value (zero on a new instance); the discount text is hidden in that
                    // case anyway.
                    if (u_DocumentItem.Discount != 0)
                        PriceInActionWithVAT = u_DocumentItem.Price_WithVAT_Unit_Other;
                }
                else
                {
                    Amount = u_DocumentItem.Amount_Unit.ToString();
                    Unit = u_DocumentItem.Unit;
                    PriceWithVAT = u_DocumentItem.Price_WithVAT_WithoutDiscount_Unit;
                    if (u_DocumentItem.Discount != 0)
                        PriceInActionWithVAT = u_DocumentItem.Price_WithVAT_Unit;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_StockCard: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Copies the card's header fields and image. Its own catch tracks any error, so a failure
        /// here does not stop From_StockDocumentItem from applying the document values.
        /// </summary>
        private void z_FromStockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                // Izpolnitev glave
                IDNum = u_StockCard.IDNum;
                Name = u_StockCard.Name;
                Number = u_StockCard.CardNumber;
                CashRegisterCode = u_StockCard.CashRegisterCode;

                Unit = u_StockCard.Unit;

                // Only null counts as no image; an empty byte array still sets HasImage to true.
                HasImage = u_StockCard.ImageData != null;

                if (HasImage)
                {
                    try
                    {
                        // FromStream keeps the lambda and runs it when the image is loaded. At
                        // that moment it reads ImageData from the card and wraps it in a new
                        // MemoryStream on every run.
                        Image = ImageSource.FromStream(() =>
                        {
                            var byteArray = u_StockCard.ImageData;
                            var stream = new System.IO.MemoryStream(byteArray);
                            return stream;
                        });
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_StockCard - Image conversion error: {1}.", getClassName(), ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - z_FromStockCard: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Only marks the instance as disposed; nothing else is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Calls Dispose(true) and tells the garbage collector that no finalizer needs to run for
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion Methods
    }
}
