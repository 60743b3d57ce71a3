using System.ComponentModel;

namespace Solletia.OBERON.Shared.Stock
{
    /// <summary>
    /// Druh pohybu skladového dokladu (príjemka, výdajka, prevod medzi skladmi ...), ako ho vráti
    /// webová služba (MovementDocumentType).
    /// </summary>
    public class MovementDocument_Type
    {
        /// <summary>
        /// Smer pohybu na sklade; číselné hodnoty sú hodnoty MovementType z webovej služby.
        /// </summary>
        public enum enm_MovementTypes
        {
            [Description("Príjem")]
            Communicate = 0,
            [Description("Výdaj")]
            Expenditure = 1,
            [Description("Výdaj - príjem (prevod medzi skladmi)")]
            Outgo_Incoming = 2,
            [Description("Prijatá faktúra")]
            InInvoice_Received = 3,
        }

        /// <summary>
        /// Obeh dokladu: s obchodným partnerom alebo medzi skladmi (hodnoty Circulation z webovej
        /// služby).
        /// </summary>
        public enum enm_CirculationTypes
        {
            [Description("Obchodný partner")]
            BusinessPartner = 0,
            [Description("Sklady")]
            Stocks = 1,
        }

        /// <summary>
        /// Druh ceny dokladu (hodnoty Price_Type z webovej služby).
        /// </summary>
        public enum enm_PriceTypes
        {
            Automatic = 0,
            SellPrice_1 = 1,
            SellPrice_2 = 2,
            SellPrice_3 = 3,
            SellPrice_4 = 4,
            Markup_Percentage = 5,
        }

        public string Name { get; set; }
        public string Notice { get; set; }
        public enm_MovementTypes MovementType { get; set; }
        public enm_CirculationTypes Circulation { get; set; }
        public bool Check_Settled { get; set; }
        public bool Check_CreditLimit { get; set; }
        /// <summary>
        /// Prirážka v percentách pre doklady s obehom medzi skladmi.
        /// </summary>
        public decimal Markup_Percentage { get; set; }
        public enm_PriceTypes Price_Type { get; set; }
        public bool ForeignCurrency { get; set; }
        /// <summary>
        /// Položky dokladu sú bez DPH (nulová sadzba).
        /// </summary>
        public bool DocumentItemsWithoutVAT { get; set; }
        public bool RequiredCustomsTariffCode { get; set; }
    }
}
