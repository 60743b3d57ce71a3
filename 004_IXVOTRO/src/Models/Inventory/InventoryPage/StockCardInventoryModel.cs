/*
 * Presents one stock card on an inventory page. From_StockCardInventory copies a library
 * StockCardInventory into bindable properties and preselects the variant when there is exactly
 * one. It also wraps the image and builds AvailableUnits from the base unit followed by the other
 * units. Display strings such as Show_PriceWithVAT, Show_NumberWithCashregisterCode and
 * EvidenceAmount are computed on each get, and every setter raises events for the strings that
 * read it. EvidenceAmount uses either the card's own amount or the selected variant's amount,
 * depending on HasVariants.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers;
using Solletia.Basic;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace IXVOTRO.Models.Inventory.InventoryPage
{
    public class StockCardInventoryModel
        : BaseModel
    {
        #region Declarations

        private string _Number;
        private string _CashRegisterCode;
        private decimal _AmountEvidence;
        private decimal _PriceWithVAT;
        private bool _HasVariants;
        private string _Location;
        private string _Name;
        private string _TextAdditional;
        private DateTime _DateTime_LastUpdate_Inventory;
        /// <summary>
        /// This is the library variant type, not the StockCardInventory_Variant model class of this
        /// namespace; EvidenceAmount reads its AmountEvidence.
        /// </summary>
        private Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant _Variant_Selected;
        private string _Unit;
        private string _UnitName;
        /// <summary>
        /// _UnitOthers holds the card's extra units as given. _AvailableUnits is a separate list
        /// with the base unit first, rebuilt by From_StockCardInventory.
        /// </summary>
        private List<UnitInfo> _UnitOthers;
        private List<UnitInfo> _AvailableUnits;
        private ImageSource _Image;

        #endregion Declarations

        #region Constructors

        public StockCardInventoryModel()
        {

        }

        #endregion Constructors

        #region Properties

        public string Number
        {
            get { return _Number; }
            set
            {
                if (string.Equals(_Number, value))
                    return;
                _Number = value;

                // The string has to match the property name Show_NumberWithCashregisterCode
                // exactly, lowercase r included. nameof is not used here, so renaming that
                // property means changing this literal too.
                OnPropertyChanged("Show_NumberWithCashregisterCode");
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

                OnPropertyChanged("Show_NumberWithCashregisterCode");
                OnPropertyChanged(nameof(CashRegisterCode));
            }
        }

        public decimal AmountEvidence
        {
            get { return _AmountEvidence; }
            set
            {
                if (_AmountEvidence == value)
                    return;
                _AmountEvidence = value;
                // AmountEvidence feeds Show_AmountEvidenceWithUnit directly, and feeds
                // EvidenceAmount when there are no variants, so both are refreshed.
                OnPropertyChanged("Show_AmountEvidenceWithUnit");

                OnPropertyChanged(nameof(EvidenceAmount));
                OnPropertyChanged(nameof(AmountEvidence));
            }
        }

        public decimal PriceWithVAT
        {
            get { return _PriceWithVAT; }
            set
            {
                if (_PriceWithVAT == value)
                    return;
                _PriceWithVAT = value;

                OnPropertyChanged("Show_PriceWithVAT");
                OnPropertyChanged(nameof(PriceWithVAT));
            }
        }

        public bool HasVariants
        {
            get { return _HasVariants; }
            set
            {
                if (_HasVariants == value)
                    return;
                _HasVariants = value;

                // HasVariants decides which branch EvidenceAmount takes, so its event is raised
                // here.
                OnPropertyChanged(nameof(EvidenceAmount));
                OnPropertyChanged(nameof(HasVariants));
            }
        }

        public string Location
        {
            get { return _Location; }
            set
            {
                if (string.Equals(_Location, value))
                    return;
                _Location = value;

                OnPropertyChanged(nameof(Location));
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

        public string TextAdditional
        {
            get { return _TextAdditional; }
            set
            {
                if (string.Equals(_TextAdditional, value))
                    return;
                _TextAdditional = value;

                OnPropertyChanged(nameof(TextAdditional));
            }
        }

        public string DateTime_Inventory
        {
            get
            {
                // An unset date (default DateTime) shows "-" instead of a formatted minimum date.
                if (DateTime_LastUpdate_Inventory == default)
                    return "-";
                return DateAndTime.FormatDateWithSeconds(DateTime_LastUpdate_Inventory);
            }
        }

        public DateTime DateTime_LastUpdate_Inventory
        {
            get { return _DateTime_LastUpdate_Inventory; }
            set
            {
                if (DateTime.Equals(_DateTime_LastUpdate_Inventory, value))
                    return;
                _DateTime_LastUpdate_Inventory = value;

                OnPropertyChanged(nameof(DateTime_Inventory));
                OnPropertyChanged(nameof(DateTime_LastUpdate_Inventory));
            }
        }

        public string Show_PriceWithVAT
        {
            get
            {
                try
                {
                    // Uses CurrencyCode with two decimals in the current culture, so 7.5 gives
                    // "7.50" followed by the code. Any exception while reading the configuration
                    // yields an empty string.
                    decimal p = PriceWithVAT;
                    return string.Format("{0} {1}",
                        p.ToString("0.00"),
                        _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCode);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public string Show_NumberWithCashregisterCode
        {
            get
            {
                try
                {
                    // Equal values or an empty cash register code show only the number. Otherwise
                    // the two are joined by a hyphen with no spaces, so "100" and "A1" give
                    // "100-A1".
                    if (Number == CashRegisterCode)
                        return Number;
                    else if (string.IsNullOrEmpty(CashRegisterCode))
                        return Number;
                    else
                        return string.Format("{0}-{1}",
                            Number,
                            CashRegisterCode);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public string Show_AmountEvidenceWithUnit
        {
            get
            {
                try
                {
                    // The Unit getter is read inside this try, so a bracketed unit appears here
                    // and any exception from that getter becomes an empty string. An amount of 3
                    // with unit "5L" gives "3 [5L]".
                    return string.Format("{0} {1}",
                        AmountEvidence,
                        Unit);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        public Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant Variant_Selected
        {
            get { return _Variant_Selected; }
            set
            {
                if (object.Equals(_Variant_Selected, value))
                    return;
                _Variant_Selected = value;

                // Selecting or clearing a variant changes EvidenceAmount, so its event is raised
                // before the property's own.
                OnPropertyChanged(nameof(EvidenceAmount));
                OnPropertyChanged(nameof(Variant_Selected));
            }
        }

        public string Unit
        {
            get
            {
                try
                {
                    // The getter never returns null: a missing unit is shown as "MJ".
                    if (_Unit == null)
                        return "MJ";
                    if (_Unit.Length > 0)
                    {
                        int first_number = 0;
                        // A unit whose first character is a digit is bracketed, so "5L" gives
                        // "[5L]". "kg" and an empty string are returned as stored.
                        if (int.TryParse(_Unit.First().ToString(), out first_number))
                            return "[" + _Unit + "]";
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    // Errors here are logged and then passed to ZalvonoException.Throw, so the getter
                    // does not swallow them the way the Show_ getters do.
                    Solletia.Basic.Exceptions.ZalvonoException.Throw(ex.Message);
                }

                return _Unit;
            }
            set
            {
                if (string.Equals(_Unit, value))
                    return;
                // The stored value is raw; the brackets and the "MJ" default are applied only when
                // the property is read.
                _Unit = value;

                OnPropertyChanged(nameof(Show_AmountEvidenceWithUnit));
                OnPropertyChanged(nameof(EvidenceAmount));
                OnPropertyChanged(nameof(Unit));
            }
        }

        public string UnitName
        {
            get { return _UnitName; }
            set
            {
                if (string.Equals(_UnitName, value))
                    return;

                _UnitName = value;
                // UnitName is the unformatted unit used by EvidenceAmount's variant branch and by
                // the default entry in AvailableUnits.
                OnPropertyChanged(nameof(EvidenceAmount));
                OnPropertyChanged(nameof(UnitName));
            }
        }

        public List<UnitInfo> UnitOthers
        {
            get { return _UnitOthers; }
            set
            {
                // For lists this is reference equality. A new list with the same items still
                // raises the event, while adding items to the current list raises nothing.
                if (object.Equals(_UnitOthers, value))
                    return;
                _UnitOthers = value;
                OnPropertyChanged(nameof(UnitOthers));
            }
        }

        /// <summary>
        /// There is no setter. The list is rebuilt only in From_StockCardInventory, which
        /// raises its change event.
        /// </summary>
        public List<UnitInfo> AvailableUnits
        {
            get { return _AvailableUnits; }
        }

        public string EvidenceAmount
        {
            get
            {
                // When HasVariants is true and no variant is selected, this returns an empty
                // string. Otherwise UnitName must be set, or this getter throws.
                if (!HasVariants)
                    return Show_AmountEvidenceWithUnit;
                else if (Variant_Selected == null)
                    return string.Empty;
                else
                    return string.Format("{0} {1}",
                        Variant_Selected.AmountEvidence,
                        UnitName.FormatUnitString());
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

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies a library inventory card into this model. A null argument skips the copy and the
        /// image, but AvailableUnits is still rebuilt from the current UnitName and PriceWithVAT.
        /// Errors outside the unit list go to _AppEngine.TrackError, and whatever was already set
        /// stays.
        /// </summary>
        internal void From_StockCardInventory(StockCardInventory u_StockCardInventory)
        {
            try
            {
                if (u_StockCardInventory != null)
                {
                    // Writing the field skips the Unit setter, so no Unit event is raised here.
                    // The UnitName setter that follows raises EvidenceAmount, and AmountEvidence
                    // raises Show_AmountEvidenceWithUnit only when the amount changes.
                    _Unit = u_StockCardInventory.Unit;

                    UnitName = u_StockCardInventory.Unit;
                    UnitOthers = u_StockCardInventory.UnitOthers;
                    // The price is taken at the price level set in the _AppEngine configuration.
                    PriceWithVAT = u_StockCardInventory.GetPriceWithVAT(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.PriceLevel);
                    AmountEvidence = u_StockCardInventory.AmountEvidence;
                    Number = u_StockCardInventory.Number;
                    CashRegisterCode = u_StockCardInventory.CashRegisterCode;
                    HasVariants = u_StockCardInventory.HasVariants;
                    Location = u_StockCardInventory.Location;
                    Name = u_StockCardInventory.Name;
                    TextAdditional = u_StockCardInventory.TextAdditional;
                    DateTime_LastUpdate_Inventory = u_StockCardInventory.DateTime_LastUpdate_Inventory;

                    if (u_StockCardInventory.HasVariants)
                    {
                        // Only a single variant is selected automatically. With none, several or a
                        // null list, Variant_Selected keeps its earlier value (null on a new
                        // instance), so EvidenceAmount stays empty until one is chosen.
                        if (u_StockCardInventory.Variants?.Count == 1)
                        {
                            Variant_Selected = u_StockCardInventory.Variants[0];
                        }
                    }
                }

                // Dodaj še fotko
                if (u_StockCardInventory != null
                    && u_StockCardInventory.ImageData != null)
                {
                    // The lambda wraps ImageData in a new MemoryStream each time the image is
                    // loaded.
                    Image = ImageSource.FromStream(() => { return new System.IO.MemoryStream(u_StockCardInventory.ImageData); });
                }


                // Ustvari montojo dodatnih enot
                _AvailableUnits = new List<UnitInfo>();
                try
                {
                    // The base unit comes first, built from UnitName and PriceWithVAT as set
                    // above, then the UnitOthers entries in their order. A card with one other
                    // unit therefore gives two entries.
                    UnitInfo u_Default_UnitInfoModel = new UnitInfo()
                    {
                        UnitName = UnitName,
                        PriceWithVAT = PriceWithVAT
                    };
                    _AvailableUnits.Add(u_Default_UnitInfoModel);

                    if (UnitOthers != null)
                    {
                        foreach (var item in UnitOthers)
                        {
                            _AvailableUnits.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error while building the list is only written to the console; the entries
                    // added so far stay, and the change event below still runs.
                    Console.WriteLine(ex.Message);
                }
                // AvailableUnits has no setter, so its change event is raised by hand once the new
                // list is in place.
                OnPropertyChanged(nameof(AvailableUnits));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, string.Format("{0} - From_StockCardInventory - Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion Methods
    }
}
