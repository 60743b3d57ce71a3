/*
 * Wraps one inventory stock card as a bindable picker item: From_StockCardInventory copies the
 * card's identifiers, name, price, text and image bytes into properties whose setters raise a
 * change notification only when the value differs. Number and CashRegisterCode feed
 * NumberWithCashRegisterCode, PriceWithVAT feeds PriceWithCurrency and HasImage feeds HasNotImage,
 * so those setters also announce the dependent property. Failures while copying go to the app
 * engine's error tracker rather than to the caller.
 */
using Solletia.OBERON.Stock.StockCards;

using IXVOTRO.Devices;

using System;
using System.Diagnostics;


using Xamarin.Forms;


namespace IXVOTRO.Models.Inventory.StockCardInventoryPickerPage
{
    public class StockCardInventoryPickerModel : BaseModel
    {
        #region Private properties

        private long prp_IDNum;
        private string prp_Name;
        private string prp_Number;
        private string prp_CashRegisterCode;

        private decimal prp_PriceWithVAT;
        private ImageSource prp_Image;
        private string prp_TextAdditional;

        private bool prp_HasImage;

        #endregion

        #region Constructors

        public StockCardInventoryPickerModel() : base()
        {
        }

        #endregion

        #region Public properties

        public long IDNum
        {
            get => prp_IDNum;
            set
            {
                if (prp_IDNum == value)
                {
                    return;
                }

                prp_IDNum = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => prp_Name;
            set
            {
                // Ordinal comparison is case-sensitive, so a change of letter case alone still
                // raises a notification.
                if (string.Equals(prp_Name, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Name = value;
                OnPropertyChanged();
            }
        }

        public string Number
        {
            get => prp_Number;
            set
            {
                if (string.Equals(prp_Number, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_Number = value;
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged();
            }
        }

        public string CashRegisterCode
        {
            get => prp_CashRegisterCode;
            set
            {
                if (string.Equals(prp_CashRegisterCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_CashRegisterCode = value;
                OnPropertyChanged(nameof(NumberWithCashRegisterCode));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Worked cases: Number A12 with code 55 gives "A12 - 55"; when both are 55 it gives "55";
        /// a null or empty code gives Number alone; when both are null the first test matches and
        /// an empty string is returned instead of null.
        /// </summary>
        public string NumberWithCashRegisterCode
        {
            get
            {
                if (Number == CashRegisterCode)
                {
                    return Number ?? "";
                }

                if (string.IsNullOrEmpty(CashRegisterCode))
                {
                    return Number ?? "";
                }

                return Number + " - " + CashRegisterCode;
            }
        }

        public string PriceWithCurrency
        {
            // Built on each read from PriceWithVAT in the current culture, then a space and the
            // currency mark from the app configuration, e.g. 12.50 followed by the mark.
            get => $"{PriceWithVAT} {_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCodeMark}";
        }

        public decimal PriceWithVAT
        {
            get => prp_PriceWithVAT;
            set
            {
                // decimal.Equals ignores scale, so setting 1.00 over a stored 1.0 raises nothing
                // and the stored 1.0 is kept.
                if (decimal.Equals(prp_PriceWithVAT, value))
                {
                    return;
                }


                prp_PriceWithVAT = value;

                OnPropertyChanged(nameof(PriceWithCurrency));
                OnPropertyChanged();
            }
        }

        public ImageSource Image
        {
            get => prp_Image;
            set
            {
                if (object.Equals(prp_Image, value))
                {
                    return;
                }

                prp_Image = value;
                OnPropertyChanged();
            }
        }

        public string TextAdditional
        {
            get => prp_TextAdditional;
            set
            {
                if (string.Equals(prp_TextAdditional, value, StringComparison.Ordinal))
                {
                    return;
                }

                prp_TextAdditional = value;
                OnPropertyChanged();
            }
        }

        public bool HasImage
        {
            get => prp_HasImage;
            set
            {
                if (prp_HasImage == value)
                {
                    return;
                }

                prp_HasImage = value;
                OnPropertyChanged(nameof(HasNotImage));
                OnPropertyChanged();
            }
        }

        public bool HasNotImage
        {
            get => HasImage == false;
        }
        #endregion


        #region Methods

        /// <summary>
        /// Copies the card through the setters, taking the price from PriceWithVAT1. HasImage is
        /// true for any non-null ImageData, even an empty array, and Image is replaced only in that
        /// case, otherwise keeping its earlier value.
        /// </summary>
        public void From_StockCardInventory(StockCardInventory u_StockCard)
        {
            try
            {
                IDNum = u_StockCard.IDNum;
                Name = u_StockCard.Name;
                Number = u_StockCard.Number;
                CashRegisterCode = u_StockCard.CashRegisterCode;
                PriceWithVAT = u_StockCard.PriceWithVAT1;
                TextAdditional = u_StockCard.TextAdditional;
                HasImage = u_StockCard.ImageData != null;
                if (HasImage)
                {
                    // The factory opens a new MemoryStream over the card's byte array each time a
                    // stream is requested, so the bytes can be read repeatedly.
                    Image = ImageSource.FromStream(() => new System.IO.MemoryStream(u_StockCard.ImageData));
                }
            }
            catch (Exception ex)
            {
                // A null card or a failing getter lands here: properties already assigned keep
                // their new values, and the error is logged, not rethrown.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                     $"{getClassName()} - From_StockCardInventory - Constructor: {ex.Message}.");
            }
        }

        #endregion

    }
}
