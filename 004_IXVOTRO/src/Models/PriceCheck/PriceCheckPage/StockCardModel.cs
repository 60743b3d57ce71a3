/*
 * Turns a stock card object into a bindable model: From_StockCard copies the header fields,
 * chooses the displayed price according to the user's preferred-price setting, then rebuilds the
 * unit list with the primary unit first, followed by each alternative unit converted by its
 * coefficient, and finally sets the image. Setters store a value and raise OnPropertyChanged only
 * when it changes. They also announce the display properties (Show_..., UnitShow, PriceColor) that
 * are recomputed from those fields on every read, so a view bound to a derived string refreshes
 * when any of its inputs changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using IXVOTRO.AppEngine.AppRunTime.StockCard;
using IXVOTRO.Models.Common.StockCard.Units;
using Solletia.OBERON.Stock.StockCards;
using Xamarin.Forms;
using AppConfiguration = IXVOTRO.AppEngine.AppConfiguration;

namespace IXVOTRO.Models.PriceCheck.PriceCheckPage
{
    /// <summary>
    /// One instance can be refilled by calling From_StockCard again; the mapped fields are
    /// overwritten, the price-promotion state is reset first, and the unit list is cleared and
    /// rebuilt in place.
    /// </summary>
    public class StockCardModel : BaseModel
    {
        #region Fields

        //Header

        private string knl;
        private string knm;
        private string knn;
        private string kno;

        /// <summary>
        /// Backs PriceWithVAT, the price From_StockCard settles on, which may be the promotion
        /// price rather than a regular price level.
        /// </summary>
        private decimal knp;
        private bool knq;
        private string knr;

        //Main Row

        private bool kns;
        private string knt;
        private decimal knu;
        private string knv;
        private ImageSource knw;

        //Price

        private decimal knx;
        private decimal kny;
        private bool knz;
        private string koa;
        #endregion

        /// <summary>
        /// Creates the unit list up front so UnitInfoModelList is non-null before the first
        /// mapping; a failure is logged and leaves the list null, which From_StockCard later
        /// handles by creating it.
        /// </summary>
        public StockCardModel()
        {
            try
            {
                prp_UnitInfoModelList = new ObservableCollection<UnitInfoModel>();
            }
            catch (Exception error)
            {
                _AppEngine.TrackError(error, TraceEventType.Error, 3, string.Format("{0} - CONSTRUCTOR - StockCardModel: {1}.", this.getClassName(), error.Message));
            }
        }

        public string Name
        {
            get
            {
                return this.knl;
            }
            set
            {
                if (string.Equals(this.knl, value, StringComparison.Ordinal)) return;

                this.knl = value;
                OnPropertyChanged("Name");
            }
        }

        public string Number
        {
            get
            {
                return this.knm;
            }
            set
            {
                if (string.Equals(this.knm, value, StringComparison.Ordinal)) return;

                this.knm = value;
                // Show_NumberWithCashregisterCode is built from both Number and CashRegisterCode,
                // so both setters announce it.
                OnPropertyChanged("Show_NumberWithCashregisterCode");
                OnPropertyChanged("Number");
            }
        }

        public string Barcode
        {
            get
            {
                return this.knn;
            }
            set
            {
                if (string.Equals(this.knn, value, StringComparison.Ordinal)) return;

                this.knn = value;
                OnPropertyChanged("Barcode");
            }
        }

        public string CashRegisterCode
        {
            get
            {
                return this.kno;
            }
            set
            {
                if (string.Equals(this.kno, value, StringComparison.Ordinal)) return;

                this.kno = value;
                OnPropertyChanged("Show_NumberWithCashregisterCode");
                OnPropertyChanged("CashRegisterCode");
            }
        }

        public decimal PriceWithVAT
        {
            get
            {
                return this.knp;
            }
            set
            {
                if(decimal.Equals(this.knp, value)) return;

                this.knp = value;
                // Show_PriceWithVAT formats this value, so it is announced along with the raw
                // price.
                OnPropertyChanged("Show_PriceWithVAT");
                OnPropertyChanged("PriceWithVAT");
            }
        }

        public bool HasVariants
        {
            get
            {
                return this.knq;
            }
            set
            {
                if(this.knq == value) return;

                this.knq = value;
                OnPropertyChanged("HasVariants");
            }
        }

        public string Location
        {
            get
            {
                return this.knr;
            }
            set
            {
                if (string.Equals(this.knr, value, StringComparison.Ordinal)) return;

                this.knr = value;
                OnPropertyChanged("Location");
            }
        }

        public bool isStockCardSelected
        {
            get
            {
                return this.kns;
            }
            set
            {
                if(this.kns == value) return;

                this.kns = value;
                OnPropertyChanged("isStockCardSelected");
            }
        }



        public string TextAdditional
        {
            get
            {
                return this.knt;
            }
            set
            {
                if (string.Equals(this.knt, value, StringComparison.Ordinal)) return;

                this.knt = value;
                OnPropertyChanged("TextAdditional");
            }
        }

        public decimal Amount
        {
            get
            {
                return this.knu;
            }
            set
            {
                if(decimal.Equals(this.knu, value)) return;

                this.knu = value;
                // Show_AmountWithUnit combines Amount and UnitShow, so a change to either Amount
                // or Unit must announce it.
                OnPropertyChanged("Show_AmountWithUnit");
                OnPropertyChanged("Amount");
            }
        }

        public string Unit
        {
            get
            {
                return this.knv;
            }
            set
            {
                if (string.Equals(this.knv, value, StringComparison.Ordinal)) return;

                this.knv = value;
                // UnitShow is derived from Unit, and Show_AmountWithUnit from UnitShow, so one
                // Unit change refreshes both.
                OnPropertyChanged("UnitShow");
                OnPropertyChanged("Show_AmountWithUnit");
                OnPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Returns the fixed default "MJ" when Unit is null. A unit whose first character parses as
        /// a digit is wrapped in brackets, so "5L" becomes "[5L]", while "kg" is returned unchanged
        /// and an empty string stays empty.
        /// </summary>
        public string UnitShow
        {
            get
            {
                const string cns_DefaultUnit = "MJ";

                try
                {
                    if (this.Unit == null) return cns_DefaultUnit;
                    if (this.Unit.Length > 0)
                    {
                        int numPar;
                        // Only the first character is tested, so "12" and "1kg" are both
                        // bracketed.
                        if (int.TryParse(this.Unit.First().ToString(), out numPar))
                        {
                            return string.Format("[{0}]", this.Unit);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Any error is only written to the console, and the method falls through to
                    // return Unit as it is.
                    Console.WriteLine(error.ToString());
                }

                return this.Unit;
            }
        }

        public ImageSource Image
        {
            get
            {
                return this.knw;
            }
            set
            {
                if(object.Equals(this.knw, value)) return;

                this.knw = value;
                OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// Formats with "0.00" under the current culture and appends the configured currency code,
        /// so 12.5 becomes "12.50" followed by a space and the code; any exception, for example
        /// while reading the configuration, yields an empty string.
        /// </summary>
        public string Show_PriceWithVAT
        {
            get
            {
                try
                {
                    decimal priceWithVAT = this.PriceWithVAT;
                    return string.Format("{0} {1}", priceWithVAT.ToString("0.00"), _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCode);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }


        public decimal PriceInActionDiscount
        {
            get
            {
                return this.knx;
            }
            set
            {
                if(decimal.Equals(this.knx, value)) return;

                this.knx = value; 
                OnPropertyChanged("PriceInActionDiscount");
            }
        }

        public decimal PriceInActionWithVAT
        {
            get
            {
                return this.kny;
            }
            set
            {
                if(decimal.Equals(this.kny, value)) return;

                this.kny = value;
                OnPropertyChanged("PriceInActionWithVAT");
            }
        }

        public bool IsPriceInActionUsed
        {
            get
            {
                return this.knz;
            }
            set
            {
                if(this.knz == value) return;

                this.knz = value; 
                // PriceColor depends only on this flag, so it is announced whenever the flag
                // flips.
                OnPropertyChanged("PriceColor");
                OnPropertyChanged("IsPriceInActionUsed");
            }
        }

        public string PriceInActionCaption
        {
            get
            {
                return this.koa;
            }
            set
            {
                if(string.Equals(this.koa, value, StringComparison.Ordinal)) return;

                this.koa = value; 
                OnPropertyChanged("PriceInActionCaption");
            }
        }

        /// <summary>
        /// Recomputed on every read: a fixed hex colour while the promotion price is shown, white
        /// otherwise.
        /// </summary>
        public Color PriceColor
        {
            get
            {
                if (IsPriceInActionUsed)
                {
                    return Xamarin.Forms.Color.FromHex("#C29DE8");
                }
                else
                {
                    return Xamarin.Forms.Color.White;
                }
            }
        }

        /// <summary>
        /// Number "1001" with CashRegisterCode "42" gives "1001-42". Matching values, or a null or
        /// empty code, give just the Number; when both are null the result is null.
        /// </summary>
        public string Show_NumberWithCashregisterCode
        {
            get
            {
                try
                {
                    if (this.Number == this.CashRegisterCode) return this.Number;
                    if(string.IsNullOrEmpty(this.CashRegisterCode)) return this.Number;

                    return string.Format("{0}-{1}", this.Number, this.CashRegisterCode);
                }
                catch(Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Amount uses default decimal formatting under the current culture, so 12.5 with unit "kg"
        /// shows as "12.5 kg", with the culture's decimal separator.
        /// </summary>
        public string Show_AmountWithUnit
        {
            get
            {
                try
                {
                    return string.Format("{0} {1}", this.Amount, this.UnitShow);
                }
                catch(Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Backing field for the unit list. From_StockCard clears and refills the same instance, so
        /// a bound view receives collection-change events instead of a replaced collection.
        /// </summary>
        private ObservableCollection<UnitInfoModel> prp_UnitInfoModelList;
        public ObservableCollection<UnitInfoModel> UnitInfoModelList
        {
            get
            {
                return this.prp_UnitInfoModelList;
            }
            set
            {
                if (object.Equals(this.UnitInfoModelList, value))
                    return;

                this.prp_UnitInfoModelList = value;
                OnPropertyChanged("UnitInfoModelList");
            }
        }


        #region Methods


        /// <summary>
        /// The steps must stay in this order. The price is chosen and Amount and Unit are set
        /// before the primary unit entry copies them, and the alternative units are derived from
        /// those same values. An exception stops the mapping at that point.
        /// </summary>
        internal void From_StockCard(StockCard u_StockCard)
        {
            try
            {
                //Header
                this.Name = u_StockCard.Name;
                this.Number = u_StockCard.CardNumber;

                try
                {
                    // Several barcodes are joined with commas, so { "111", "222" } becomes
                    // "111,222"; an empty array gives an empty string.
                    if (u_StockCard.BarCodes.Length > 0)
                    {
                        this.Barcode = string.Join(",", u_StockCard.BarCodes);
                    }
                    else
                    {
                        this.Barcode = string.Empty;
                    }
                }
                catch (Exception error)
                {
                    // A failure here, such as a null BarCodes, is only written to the console and
                    // leaves Barcode at its previous value, so the mapping goes on.
                    Console.WriteLine(error.ToString());
                }

                this.CashRegisterCode = u_StockCard.CashRegisterCode;

                // The discount is copied whatever the preferred-price setting is, unlike the
                // promotion price and caption below.
                this.PriceInActionDiscount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;

                // Reset before the switch so a reused model keeps no flag, caption or promotion
                // price from an earlier card.
                this.IsPriceInActionUsed = false;
                this.PriceInActionWithVAT = decimal.Zero;
                this.PriceInActionCaption = string.Empty;

                // The user's preferred-price setting picks the branch. A value not listed in these
                // cases leaves PriceWithVAT at what it held before.
                switch (_AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPrice)
                {
                    // Automatic reads the promotion price only when the card has a promotion name;
                    // otherwise PriceInActionWithVAT stays at the zero set just above.
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Automatic:
                        if (!String.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                        {
                            PriceInActionWithVAT = u_StockCard.StockCardPriceInfo.PriceInActionWithVAT;
                        }

                        // The regular price comes from the price level configured in the shared
                        // configuration, not from a fixed level.
                        PriceWithVAT = u_StockCard.GetPriceWithVAT(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.PriceLevel);

                        // With a non-zero promotion price: a regular price of 0 gives the
                        // promotion price, and regular 10.00 with promotion 12.00 gives 12.00,
                        // both with the flag set and the caption taken from the name. Regular
                        // 10.00 with promotion 8.00 keeps 10.00 and leaves the flag false.
                        if (this.PriceInActionWithVAT != decimal.Zero)
                        {
                            if (this.PriceWithVAT == decimal.Zero)
                            {
                                PriceWithVAT = PriceInActionWithVAT;
                                IsPriceInActionUsed = true;
                                if (!String.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                                {
                                    PriceInActionCaption = u_StockCard.StockCardPriceInfo.PriceInActionName;
                                }
                            }
                            else if (this.PriceInActionWithVAT > this.PriceWithVAT)
                            {
                                PriceWithVAT = PriceInActionWithVAT;
                                IsPriceInActionUsed = true;

                                if(!String.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                                {
                                    PriceInActionCaption = u_StockCard.StockCardPriceInfo.PriceInActionName;
                                }
                            }
                        }
                        break;
                    // Fixed price levels 1 to 4 ignore the promotion entirely, so flag, promotion
                    // price and caption keep their reset values.
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Price1:
                        PriceWithVAT = u_StockCard.GetPriceWithVAT(1);
                        break;
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Price2:
                        PriceWithVAT = u_StockCard.GetPriceWithVAT(2);
                        break;
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Price3:
                        PriceWithVAT = u_StockCard.GetPriceWithVAT(3);
                        break;
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.Price4:
                        PriceWithVAT = u_StockCard.GetPriceWithVAT(4);
                        break;
                    case AppConfiguration.PriceCheckSettings.enm_PriceCheckPreferredPrice.ExtendedSalePrice:


                        // Without a promotion name the regular price at the configured level is
                        // used. With a name, a non-zero promotion price replaces it and sets the
                        // flag and caption; a zero promotion price leaves PriceWithVAT unassigned
                        // in this branch.
                        if (String.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                        {
                            PriceWithVAT = u_StockCard.GetPriceWithVAT(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.PriceLevel);
                        }
                        else
                        {
                            PriceInActionWithVAT = u_StockCard.StockCardPriceInfo.PriceInActionWithVAT;

                            if (PriceInActionWithVAT != decimal.Zero)
                            {
                                PriceWithVAT = PriceInActionWithVAT;
                                IsPriceInActionUsed = true;
                                if (!String.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                                {
                                    PriceInActionCaption = u_StockCard.StockCardPriceInfo.PriceInActionName;
                                }
                            }
                        }
                        break;
                }

                // HasVariants is copied after the price step, so an exception during price
                // selection leaves it and the fields below from the previous card.
                this.HasVariants = u_StockCard.HasVariants;

                //Main Row
                this.TextAdditional = u_StockCard.TextAdditional;
                this.Location = u_StockCard.Location;
                this.Amount = u_StockCard.Amount;
                this.Unit = u_StockCard.Unit;

                this.isStockCardSelected = u_StockCard.IsStockCardSelected;

                // The list is created only if missing and otherwise cleared, keeping the same
                // ObservableCollection instance across mappings.
                if (UnitInfoModelList == null)
                {
                    UnitInfoModelList = new System.Collections.ObjectModel.ObservableCollection<IXVOTRO.Models.Common.StockCard.Units.UnitInfoModel>();
                }
                else if (UnitInfoModelList.Count() > 0)
                {
                    UnitInfoModelList.Clear();
                }

                // The primary unit always goes in first, at index 0, carrying the price chosen
                // above and the card's own Unit and Amount, together with the configured currency
                // code and the card's price rounding.
                var primaryUnitInfoModel = new UnitInfoModel(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCode,
                    u_StockCard.StockCardPriceInfo.PriceRounding)
                {
                    PriceWithVAT = this.PriceWithVAT,
                    Unit = this.Unit,
                    Amount = this.Amount,
                };

                UnitInfoModelList.Add(primaryUnitInfoModel);

                var othersUnits = u_StockCard.UnitOthers;

                // A null UnitOthers is treated as an empty sequence, leaving only the primary unit
                // in the list.
                foreach (var alternativeUnit in othersUnits ?? Enumerable.Empty<UnitInfo>())
                {
                    var alternativeUnitInfoModel = new UnitInfoModel(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCode, u_StockCard.StockCardPriceInfo.PriceRounding);
                        alternativeUnitInfoModel.Unit = alternativeUnit.UnitName;
                        // The amount is divided by the unit coefficient: 24 in the primary unit
                        // with coefficient 6 gives 4. A zero amount or coefficient leaves the
                        // amount unset, and a zero coefficient would otherwise throw
                        // DivideByZeroException.
                        if (Amount != decimal.Zero && alternativeUnit.UnitCoeficient != decimal.Zero)
                        {
                            alternativeUnitInfoModel.Amount = Decimal.Divide(Amount, alternativeUnit.UnitCoeficient);
                        }
                        // The price is multiplied by the coefficient: 1.50 per primary unit with
                        // coefficient 6 gives 9.00. A zero price or coefficient leaves it unset.
                        if (PriceWithVAT != decimal.Zero && alternativeUnit.UnitCoeficient != decimal.Zero)
                        {
                            alternativeUnitInfoModel.PriceWithVAT = Decimal.Multiply(PriceWithVAT, alternativeUnit.UnitCoeficient);
                        }

                    UnitInfoModelList.Add(alternativeUnitInfoModel);
                }

                if (u_StockCard.ImageData != null)
                {
                    // The factory opens a fresh MemoryStream over ImageData on each call, so the
                    // image can be loaded more than once.
                    this.Image = ImageSource.FromStream(() => new MemoryStream(u_StockCard.ImageData));
                }
                else
                {
                    // With no image data, an embedded placeholder resource is shown so the image
                    // does not keep the previous card's picture.
                    this.Image = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg"); ;
                }
            }
            catch (Exception error)
            {
                // The exception is logged with Error severity and the method name, then swallowed;
                // fields assigned before the failure keep their new values.
                _AppEngine.TrackError(error, TraceEventType.Error, 3, string.Format("{0} - From_StockCard - StockCardModel: {1}.", this.getClassName(), error.Message));
            }
        }
        #endregion
    }
}
