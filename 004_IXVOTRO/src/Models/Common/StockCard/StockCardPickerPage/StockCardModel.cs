/*
 * Presents one stock card as a bindable picker row. It copies identity, stock quantity, unit,
 * image and prices from a StockCard and raises change notifications so bound views refresh. Each
 * of the four entry methods first calls z_FromStockCard for the shared fields, then fills prices
 * its own way: from a price engine and document item, from a business partner price level, from
 * the user's preferred-price setting, or from purchase prices. Setters also notify the computed
 * display properties that read them, so callers only assign stored values. Every entry method logs
 * failures through _AppEngine.TrackError instead of throwing, so fields assigned before the
 * failure stay in place.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;
using static Solletia.OBERON.Stock.StockCards.UnitInfo;
using System;
using System.Diagnostics;
using System.IO;
using Xamarin.Forms;
using static IXVOTRO.AppEngine.AppConfiguration.PriceCheckSettings;

namespace IXVOTRO.Models.Common.StockCard.StockCardPickerPage
{
    public class StockCardModel : BaseModel, IDisposable
    {
        /// <summary>
        /// Read only by the single-argument From_StockCard. It starts at 1, and the constructor
        /// overwrites it with the caller's value, which also defaults to 1.
        /// </summary>
        private byte lc_BusinessPartnerPriceLevel = 1;

        public StockCardModel(byte u_BusinessPartnerPriceLevel = 1)
        {
            try
            {
                lc_BusinessPartnerPriceLevel = u_BusinessPartnerPriceLevel;

            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - StockCardModel - Constructor: {p_ERS.Message}.");
            }
        }


        private long _IDNum;
        public long IDNum
        {
            get => _IDNum;
            // The equality guard stops repeated assignments of the same value from raising
            // PropertyChanged. Every setter here follows this pattern, and string setters compare
            // ordinally, so two nulls count as equal and notify nothing.
            set
            {
                if (_IDNum == value)
                    return;

                _IDNum = value;
                OnPropertyChanged();
            }
        }




        private string _Name;
        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;

                _Name = value;
                OnPropertyChanged();
            }
        }

        private string _Number;
        public string Number
        {
            get => _Number;
            set
            {
                if (string.Equals(_Number, value, StringComparison.Ordinal))
                    return;

                _Number = value;
                // NumberWithCashRegisterCode reads Number, so it is notified along with Number
                // itself; the CashRegisterCode setter does the same.
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged();
            }
        }

        private string _CashRegisterCode;
        public string CashRegisterCode
        {
            get => _CashRegisterCode;
            set
            {
                if (string.Equals(_CashRegisterCode, value, StringComparison.Ordinal))
                    return;

                _CashRegisterCode = value;
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Joins the two codes only when they differ and a register code exists. Number "A12" with
        /// CashRegisterCode "5001" gives "A12 - 5001". Equal codes, or an empty or null register
        /// code, give just "A12", and a null Number in those two cases yields an empty string
        /// rather than null.
        /// </summary>
        public string NumberWithCashRegisterCode
        {
            get
            {
                if (Number == CashRegisterCode)
                    return Number ?? "";

                if (string.IsNullOrEmpty(CashRegisterCode))
                    return Number ?? "";

                return Number + " - " + CashRegisterCode;
            }
        }

        /// <summary>
        /// Formats PriceWithVAT with two decimals in the current culture and appends the configured
        /// currency mark. For 12.5 it yields "12.50", a space and the mark. The PriceWithVAT setter
        /// notifies this property.
        /// </summary>
        public string PriceWithCurrency { get { return string.Format("{0:0.00}", PriceWithVAT) + " " + _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCodeMark; } }


        private decimal _PriceWithVAT;
        public decimal PriceWithVAT
        {
            get => _PriceWithVAT;
            set
            {
                if (decimal.Equals(_PriceWithVAT, value))
                    return;

                _PriceWithVAT = value;
                OnPropertyChanged(nameof(PriceWithCurrency));
                OnPropertyChanged();
            }
        }



        private string _PriceInActionName;
        public string PriceInActionName
        {
            get => _PriceInActionName;
            set
            {
                if (string.Equals(_PriceInActionName, value, StringComparison.Ordinal))
                    return;

                _PriceInActionName = value;
                // The promotion name is part of the PriceInActionWithVATWithDiscount text, so
                // changing it notifies that property too.
                OnPropertyChanged(nameof(PriceInActionWithVATWithDiscount));
                OnPropertyChanged();
            }
        }


        private decimal _PriceInActionWithVAT;
        public decimal PriceInActionWithVAT
        {
            get => _PriceInActionWithVAT;
            set
            {
                if (decimal.Equals(_PriceInActionWithVAT, value))
                    return;

                _PriceInActionWithVAT = value;

                // Show_PriceInActionWithVATWithDiscount depends only on this value, so it is
                // notified here and not from the discount or name setters.
                OnPropertyChanged(nameof(Show_PriceInActionWithVATWithDiscount));
                OnPropertyChanged(nameof(PriceInActionWithVATWithDiscount));
                OnPropertyChanged();
            }
        }

        private decimal _PriceInActionDiscount;
        public decimal PriceInActionDiscount
        {
            get => _PriceInActionDiscount;
            set
            {
                if (decimal.Equals(_PriceInActionDiscount, value))
                    return;

                _PriceInActionDiscount = value;
                OnPropertyChanged(nameof(PriceInActionWithVATWithDiscount));
                OnPropertyChanged();
            }
        }


        private ImageSource _Image;
        public ImageSource Image
        {
            get => _Image;
            set
            {
                if (object.Equals(_Image, value))
                    return;

                _Image = value;
                OnPropertyChanged();
            }
        }

        private string _Amount;
        public string Amount
        {
            get => _Amount;
            set
            {
                if (string.Equals(_Amount, value, StringComparison.Ordinal))
                    return;

                _Amount = value;
                OnPropertyChanged(nameof(AmountEvidenceWithUnit));
                OnPropertyChanged();
            }
        }

        private string _Unit;
        public string Unit
        {
            get => _Unit;
            set
            {
                if (string.Equals(_Unit, value, StringComparison.Ordinal))
                    return;

                _Unit = value;
                OnPropertyChanged(nameof(AmountEvidenceWithUnit));
                OnPropertyChanged();
            }
        }

        private bool _HasImage;
        public bool HasImage
        {
            get => _HasImage;
            set
            {
                if (_HasImage == value)
                    return;

                _HasImage = value;
                // HasNotImage is computed as the inverse, so it must be notified whenever HasImage
                // changes or bindings to it would go stale.
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged();
            }
        }

        public bool HasNotImage
        {
            get => !HasImage;
        }
        public string AmountEvidenceWithUnit
        {
            get
            {
                // A unit starting with a digit is bracketed. Amount "10" with Unit "6x" gives "10
                // [6x]", with two spaces because the bracketed unit carries its own leading space.
                // Unit "kg" gives "10 kg", and a null or empty unit leaves "10 " with a trailing
                // space.
                string unit = !string.IsNullOrEmpty(Unit) && char.IsDigit(Unit[0]) ? " [" + Unit + "]" : Unit;
                return (Amount + " " + unit);
            }
        }

        public bool Show_PriceInActionWithVATWithDiscount
        {
            get
            {
                // Only a zero promotional price hides the promotion; any other value, negative
                // included, shows it.
                if (PriceInActionWithVAT == decimal.Zero)
                    return false;

                return true;
            }
        }
        /// <summary>
        /// Builds the promotion line from discount, promotional price, currency mark and name.
        /// Discount 15, price 8.5 and name "Promo" give " 15%  8.50", then the mark and "Promo".
        /// The discount is formatted without decimals, so a fractional discount is rounded in the
        /// text.
        /// </summary>
        public string PriceInActionWithVATWithDiscount { get { return " " + string.Format("{0:0}", PriceInActionDiscount) + "%  " + string.Format("{0:0.00}", PriceInActionWithVAT) + " " + _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCodeMark + " " + PriceInActionName; } }

        /// <summary>
        /// Fills the row for a document line. After the shared fields, it takes the price engine's
        /// default index, stores it in the runtime selected-price setting and writes that price
        /// into the document item. It then reads amount, unit and prices back from the item, so the
        /// row shows what the line will use. The document item is modified as a side effect.
        /// </summary>
        internal void From_StockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard, enm_UnitMovementType u_UnitMovementType, PriceEngine u_PriceEngine, DocumentItem u_DocumentItem)
        {
            ZalvonoException lc_X = ZalvonoException.GetDefault();

            try
            {
                z_FromStockCard(u_StockCard);
                PriceInActionDiscount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;
                PriceInActionName = u_StockCard.StockCardPriceInfo.PriceInActionName;

                int defaultIndex = 0;
                // Outgoing (sale) units ask the price engine for a different default index than
                // other movement types.
                if (u_UnitMovementType == enm_UnitMovementType.Outcoming)
                {
                    defaultIndex = u_PriceEngine.GetDefaultPriceIndex(true);
                }
                else {
                    defaultIndex = u_PriceEngine.GetDefaultPriceIndex(false);
                }


                // A negative index leaves the document item's price, discount and the selected
                // index untouched. The values read back below then come from whatever the item
                // already held.
                if (defaultIndex >= 0)
                {
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = defaultIndex;

                    
                     if (u_DocumentItem.IsUnitOther)
                    {
                        {
                            // With no discount the plain price is set. Otherwise the pre-discount
                            // price and the discount are set separately, so the item holds the
                            // undiscounted price plus the discount rather than only the net price.
                            if (u_PriceEngine.Prices[defaultIndex].Discount == Decimal.Zero)
                            {
                                u_DocumentItem.PriceSET(u_PriceEngine.Prices[defaultIndex].Price, u_DocumentItem.UnitOther.Name, DocumentItem.enm_Price_UserInput_VATMode.None, true);
                            }
                            else
                            {
                                u_DocumentItem.PriceSET(u_PriceEngine.Prices[defaultIndex].PriceBeforeDiscount, u_DocumentItem.Unit, DocumentItem.enm_Price_UserInput_VATMode.None, true);
                                u_DocumentItem.Discount = u_PriceEngine.Prices[defaultIndex].Discount;
                            }

                        }

                    }
                    else
                    {
                        {
                            if (u_PriceEngine.Prices[defaultIndex].Discount == Decimal.Zero)
                            {
                                u_DocumentItem.PriceSET(u_PriceEngine.Prices[defaultIndex].Price, u_DocumentItem.Unit, DocumentItem.enm_Price_UserInput_VATMode.None, true);
                            }
                            else
                            {
                                u_DocumentItem.PriceSET(u_PriceEngine.Prices[defaultIndex].PriceBeforeDiscount, u_DocumentItem.Unit, DocumentItem.enm_Price_UserInput_VATMode.None, true);
                                u_DocumentItem.Discount = u_PriceEngine.Prices[defaultIndex].Discount;
                            }

                        }

                    }

                }

                // Overwrites the discount copied from the stock card above, so the shown discount
                // matches the document item after pricing.
                PriceInActionDiscount = u_DocumentItem.Discount;
                if (u_DocumentItem.IsUnitOther)
                {

                    // The stock quantity is divided by the other unit's coefficient, overriding
                    // the Amount set by z_FromStockCard: 24 with coefficient 6 shows "4". A zero
                    // quantity or zero coefficient shows "0", which also keeps the division from
                    // throwing DivideByZeroException.
                    if (u_StockCard.Amount != decimal.Zero && u_DocumentItem.UnitOther.Coeficient != decimal.Zero)
                    {
                        Amount = (u_StockCard.Amount / u_DocumentItem.UnitOther.Coeficient).ToString();
                    }
                    else
                    {
                        Amount = "0";
                    }

                    Unit = u_DocumentItem.UnitOther.Name;
                    // PriceWithVAT always shows the undiscounted unit price. The discounted price
                    // goes to PriceInActionWithVAT only when a discount exists; otherwise that
                    // property keeps its previous value.
                    PriceWithVAT = u_DocumentItem.Price_WithVAT_WithoutDiscount_Unit;

                    if (u_DocumentItem.Discount != decimal.Zero)
                    {
                        PriceInActionWithVAT = u_DocumentItem.Price_WithVAT_Unit_Other;
                    }

                }
                else
                {
                    // Base-unit lines show the stock quantity unchanged, as z_FromStockCard
                    // already set it, but take the unit name from the document item.
                    Amount = u_StockCard.Amount.ToString();
                    Unit = u_DocumentItem.Unit;
                    PriceWithVAT = u_DocumentItem.Price_WithVAT_WithoutDiscount_Unit;

                    if (u_DocumentItem.Discount != decimal.Zero)
                    {
                        PriceInActionWithVAT = u_DocumentItem.Price_WithVAT_Unit;
                    }
                }

            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCard)}: {p_ERS.Message}.");
            }




        }

        /// <summary>
        /// Fills the row for a picker without a document. Promotional values come straight from the
        /// stock card's price info, and the regular price comes from the business partner price
        /// level.
        /// </summary>
        internal void From_StockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                z_FromStockCard(u_StockCard);
                PriceInActionDiscount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;
                PriceInActionName = u_StockCard.StockCardPriceInfo.PriceInActionName;
                // A zero promotional price is not copied, so PriceInActionWithVAT and the
                // visibility derived from it keep their previous values.
                if (u_StockCard.StockCardPriceInfo.PriceInActionWithVAT != decimal.Zero)
                {
                    PriceInActionWithVAT = u_StockCard.StockCardPriceInfo.PriceInActionWithVAT;

                }


                // Falls back to level 1 when the partner's level has no price. With
                // lc_BusinessPartnerPriceLevel 3 and a level-3 price of 0, the level-1 price is
                // shown. A non-zero level-3 price is read a second time and shown.
                if (u_StockCard.GetPriceWithVAT(lc_BusinessPartnerPriceLevel) == decimal.Zero)
                {
                    PriceWithVAT = u_StockCard.GetPriceWithVAT(1);
                }
                else
                {
                    PriceWithVAT = u_StockCard.GetPriceWithVAT(lc_BusinessPartnerPriceLevel);

                }

            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCard)}: {p_ERS.Message}.");
            }
        }

        /// <summary>
        /// Price-check variant, where the regular price level comes from the user's PreferredPrice
        /// setting. Automatic and ExtendedSalePrice share one branch, which reads the level from
        /// the shared app configuration and also sets the promotional price when a promotion is
        /// named. Price1 to Price4 map to levels 1 to 4 and do not set the promotional price. A
        /// setting outside these cases leaves PriceWithVAT unchanged.
        /// </summary>
        internal void From_StockCard_WithPreferredPrice(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                z_FromStockCard(u_StockCard);
                PriceInActionDiscount = u_StockCard.StockCardPriceInfo.PriceInActionDiscount;
                PriceInActionName = u_StockCard.StockCardPriceInfo.PriceInActionName; 

             

                switch (_AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPrice)
                {
                    case enm_PriceCheckPreferredPrice.Automatic:
                    case enm_PriceCheckPreferredPrice.ExtendedSalePrice:
                        {
                            // Here a promotion is detected by a non-empty name rather than a
                            // non-zero price. A named promotion with a zero price is therefore
                            // copied, and its zero value hides the promotion text.
                            if (!string.IsNullOrEmpty(u_StockCard.StockCardPriceInfo.PriceInActionName))
                            {
                                PriceInActionWithVAT = u_StockCard.StockCardPriceInfo.PriceInActionWithVAT;

                            }

                             PriceWithVAT = u_StockCard.GetPriceWithVAT(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.PriceLevel);
                            break;
                        }
                    case enm_PriceCheckPreferredPrice.Price1:
                        {
                            PriceWithVAT = u_StockCard.GetPriceWithVAT(1);
                            break;
                        }
                    case enm_PriceCheckPreferredPrice.Price2:
                        {
                            PriceWithVAT = u_StockCard.GetPriceWithVAT(2);
                            break;
                        }
                    case enm_PriceCheckPreferredPrice.Price3:
                        {
                            PriceWithVAT = u_StockCard.GetPriceWithVAT(3);
                            break;
                        }
                    case enm_PriceCheckPreferredPrice.Price4:
                        {
                            PriceWithVAT = u_StockCard.GetPriceWithVAT(4);
                            break;
                        }
                } 
            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCard)}: {p_ERS.Message}.");
            }
        }

        /// <summary>
        /// Receive-note variant: shows the last purchase price, or the supply price when the last
        /// purchase price is zero. Promotional fields are left as they were.
        /// </summary>
        internal void From_StockCardReceiveNote(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {
                z_FromStockCard(u_StockCard);

                PriceWithVAT = u_StockCard.StockCardPriceInfo.PriceLastPurchase;
                if (u_StockCard.StockCardPriceInfo.PriceLastPurchase == decimal.Zero)
                {
                    PriceWithVAT = u_StockCard.StockCardPriceInfo.PriceSupply;

                }

            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCardReceiveNote)}: {p_ERS.Message}.");
            }
        }


        /// <summary>
        /// Copies the fields that every entry method shares. Callers overwrite Amount and Unit
        /// afterwards where a different unit applies.
        /// </summary>
        private void z_FromStockCard(Solletia.OBERON.Stock.StockCards.StockCard u_StockCard)
        {
            try
            {

                IDNum = u_StockCard.IDNum;
                Name = u_StockCard.Name;
                Number = u_StockCard.CardNumber;
                CashRegisterCode = u_StockCard.CashRegisterCode;
                Amount = u_StockCard.Amount.ToString();
                Unit = u_StockCard.Unit;
                // HasImage follows whether image bytes exist. When there are none, Image is not
                // cleared and keeps any earlier image.
                HasImage = u_StockCard.ImageData != null;


                if (HasImage)
                {
                    try
                    {
                        // FromStream takes a factory, so the MemoryStream over the byte array is
                        // created when the image is loaded rather than here. The inner catch logs
                        // image problems under their own message without discarding the fields
                        // already copied.
                        Image = ImageSource.FromStream(() => new MemoryStream(u_StockCard.ImageData));
                    }
                    catch (Exception p_ERS)
                    {
                        _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(From_StockCard)} - Image conversion error: {p_ERS.Message}.");

                    }


                }
            }
            catch (Exception p_ERS)
            {
                _AppEngine.TrackError(p_ERS, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_FromStockCard)}: {p_ERS.Message}.");
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Disposal only records that it happened. Later calls find disposedValue set and do
        /// nothing, and no fields are released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


    }


}
