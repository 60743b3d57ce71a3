/*
 * Describes an alternative unit of a stock card: its name, conversion coefficient, price data, the
 * movement direction it serves and how packaging is added to documents. StockCard.UnitOtherGet
 * selects entries by UnitMovementType and copies them into document unit info.
 */
using System;
using System.ComponentModel;

namespace Solletia.OBERON.Stock.StockCards
{
    public class UnitInfo
    {
        #region Consts

        private const char CONST_ValueSeparator = '~';
        #endregion

        #region Types
          

        public enum enm_UnitMovementType : byte
        {
            None = 0,
            [Description("MJ pre príjem")]
            Incoming = 1,
            [Description("MJ pre výdaj")]
            Outcoming = 2,
            [Description("MJ pre príjem a výdaj")]
            IncomingAndOutcoming = 3
        }


        #endregion
        #region Data

        public string UnitName { get; set; }

        public decimal UnitCoeficient { get; set; }

        public bool OnlyIntegerAmount { get; set; }

        public decimal PriceWithVAT { get; set; }
        public decimal PriceCoeficient { get; set; }
        public decimal PriceWithVAT_Coeficient { get; set; }

        /// <summary>
        /// A field, not a property, with None (0) as its default. UnitOtherGet finds a None unit
        /// only when None is requested.
        /// </summary>
        public UnitInfo.enm_UnitMovementType UnitMovementType;


        /* Package */


        public enum enm_PackageMode : byte
        {
            None = 0, 
            [Description("Obal vložiť do dokladu vždy")]
            InsertAlways = 1,
            [Description("Obal do dokladu vybrať manuálne")]
            InsertManualy = 2,
            [Description("Obal vložiť do dokladu vždy (len plné balenie)")]
            InsertFullPackageDown = 8,
            [Description("Obal vložiť do dokladu vždy (aj čiastočné balenie)")]
            InsertFullPackagUp = 16
        }
        public enm_PackageMode PackageMode;
        public string PackageStockCardNumber { get; set; }
        
        
        #endregion

        #region Public Methods
        /// <summary>
        /// Two units are equal when their names match after ToLower. Two null names also count as
        /// equal, and an argument that is not a UnitInfo gives false. No other member is compared,
        /// so List.IndexOf and Contains match by name alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            UnitInfo tmp_obj = obj as UnitInfo;
            if (tmp_obj == null)
            {
                return false;
            }
            return this.UnitName?.ToLower() == tmp_obj.UnitName?.ToLower();
        }
        #endregion
    }
}
