/*
 * Keeps one document item's sale and supply prices, each with and without VAT, plus its VAT rate.
 * It derives profit, margin and markup from the prices without VAT only. When
 * _Prices_Calculating_Flag is true, each price or rate setter stores its value and then calls
 * Prices_Calculating, which fills in the paired price through VAT_Calculating and rounds it to the
 * configured decimal places. The margin and markup setters work backwards to a sale price without
 * VAT and assign it through Price_WithoutVAT, so the VAT-inclusive sale price follows as well.
 * Decimal places should be set before prices, because each recalculation reads them.
 */
using System;
using Solletia.Basic;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic.Common.VAT;

namespace Solletia.OBERON.Shared.Common.Document
{
    /// <summary>
    /// The constructor does no work, so all prices, the rate and the decimal places start at zero
    /// and the flag starts false.
    /// </summary>
    public class ItemProfitCalculating
    {
        private AppConfiguration prp_AppConfiguration;
        /// <summary>
        /// When false, the setters only store their value and record the input mode; nothing is
        /// recalculated.
        /// </summary>
        private bool prp_Prices_Calculating_Flag;
        /// <summary>
        /// A value of -1 selects defaults: 4 places without VAT, 3 with VAT and 2 for the rate.
        /// Zero, the value after construction, rounds to whole units. Any other value goes through
        /// Convert.ToByte, so it must be 0 to 255 or OverflowException is thrown.
        /// </summary>
        private short prp_DecimalPlace_VAT, prp_DecimalPlace_Price_WithVAT, prp_DecimalPlace_Price_WithoutVAT;

        /// <summary>
        /// Records which side the user entered. Without-VAT setters store set_price_WithoutVAT and
        /// with-VAT setters store set_price_WithVAT; the VAT_Rate setter leaves it alone.
        /// </summary>
        private DocumentItem.enm_Price_UserInput_VATMode prp_Price_User_Input_VAT_Mode;

        private decimal prp_Price_WithoutVAT, prp_Price_WithVAT, prp_Price_Supply_WithVAT;
        private decimal prp_Price_Supply_WithoutVAT, prp_VAT_Rate;

        public ItemProfitCalculating()
        {
        }

        public AppConfiguration _AppConfiguration
        {
            get => prp_AppConfiguration;
            set => prp_AppConfiguration = value;
        }

        public bool _Prices_Calculating_Flag
        {
            get => prp_Prices_Calculating_Flag;
            set => prp_Prices_Calculating_Flag = value;
        }

        public short _DecimalPlace_Price_VAT
        {
            get => prp_DecimalPlace_VAT;
            set => prp_DecimalPlace_VAT = value;
        }

        public short _DecimalPlace_Price_WithVAT
        {
            get => prp_DecimalPlace_Price_WithVAT;
            set => prp_DecimalPlace_Price_WithVAT = value;
        }

        public short _DecimalPlace_Price_WithoutVAT
        {
            get => prp_DecimalPlace_Price_WithoutVAT;
            set => prp_DecimalPlace_Price_WithoutVAT = value;
        }

        public DocumentItem.enm_Price_UserInput_VATMode _Price_User_Input_VAT_Mode
        {
            get => prp_Price_User_Input_VAT_Mode;
            set => prp_Price_User_Input_VAT_Mode = value;
        }

        public decimal Price_WithoutVAT
        {
            get => prp_Price_WithoutVAT;
            set
            {
                prp_Price_WithoutVAT = value;
                // The field is assigned first because Prices_Calculating reads it. Only
                // Price_WithVAT is recomputed; the supply prices stay as they are.
                if (prp_Prices_Calculating_Flag)
                    Prices_Calculating(enm_PriceCalculation.set_Price_WithoutVAT);
                // The mode is recorded whether or not recalculation ran.
                prp_Price_User_Input_VAT_Mode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT;
            }
        }

        public decimal Price_WithVAT
        {
            get => prp_Price_WithVAT;
            set
            {
                prp_Price_WithVAT = value;
                if (prp_Prices_Calculating_Flag)
                    Prices_Calculating(enm_PriceCalculation.set_Price_WithVAT);
                prp_Price_User_Input_VAT_Mode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT;
            }
        }

        public decimal Price_Supply_WithVAT
        {
            get => prp_Price_Supply_WithVAT;
            set
            {
                prp_Price_Supply_WithVAT = value;
                if (prp_Prices_Calculating_Flag)
                    Prices_Calculating(enm_PriceCalculation.set_Price_Supply_WithVAT);
                // Supply prices share the sale prices' mode values, so setting a supply price
                // overwrites the mode left by a sale price.
                prp_Price_User_Input_VAT_Mode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithVAT;
            }
        }

        public decimal Price_Supply_WithoutVAT
        {
            get => prp_Price_Supply_WithoutVAT;
            set
            {
                prp_Price_Supply_WithoutVAT = value;
                if (prp_Prices_Calculating_Flag)
                    Prices_Calculating(enm_PriceCalculation.set_Price_Supply_WithoutVAT);
                prp_Price_User_Input_VAT_Mode = DocumentItem.enm_Price_UserInput_VATMode.set_price_WithoutVAT;
            }
        }

        public decimal VAT_Rate
        {
            get => prp_VAT_Rate;
            set
            {
                prp_VAT_Rate = value;
                // Recomputes both VAT-inclusive prices from the stored without-VAT ones, so the
                // without-VAT side stays fixed when the rate changes.
                if (prp_Prices_Calculating_Flag)
                    Prices_Calculating(enm_PriceCalculation.set_VAT_Rate);
            }
        }

        /// <summary>
        /// Example: a sale price of 125 and a supply price of 100, both without VAT, give a profit
        /// of 25.
        /// </summary>
        public decimal Profit => Numerics.Round(prp_Price_WithoutVAT - prp_Price_Supply_WithoutVAT, 3);

        public decimal Margin_Percento
        {
            get
            {
                // A zero sale price returns 0 before any division. A zero supply price returns
                // 100, which is what the formula below would also give.
                if (prp_Price_WithoutVAT == 0)
                    return 0;
                if (prp_Price_Supply_WithoutVAT == 0)
                    return 100;
                // Margin is profit as a share of the sale price: 25 / 125 * 100 = 20.00.
                return Numerics.Round(Profit / prp_Price_WithoutVAT * 100, 2);
            }

            set
            {
                var tmp_MarginPercent = new decimal();

                //Mimo hlavy neni pri poskytnuti sluzby mozne vyuzit marzi!
                if (prp_Price_Supply_WithoutVAT == 0)
                {
                    // With no supply price there is nothing to apply the margin to, so the sale
                    // price is zeroed through the property setter, which also recalculates and
                    // sets the input mode.
                    Price_WithoutVAT = 0;
                    return;
                }

                //Marza
                tmp_MarginPercent = prp_Price_Supply_WithoutVAT * 100 / (100 - value);
                // Rounded to the without-VAT places, or to 4 when that setting is -1.
                tmp_MarginPercent = Numerics.Round(tmp_MarginPercent,
                    Convert.ToByte(prp_DecimalPlace_Price_WithoutVAT == -1 ? 4 : prp_DecimalPlace_Price_WithoutVAT));
                // Assigning through Price_WithoutVAT rather than the field triggers the VAT
                // recalculation and sets the input mode to set_price_WithoutVAT.
                Price_WithoutVAT = tmp_MarginPercent;

            }
        }

        public decimal Markup_Percento
        {
            get
            {
                if (prp_Price_WithoutVAT == 0)
                    return 0;
                if (prp_Price_Supply_WithoutVAT == 0)
                    return 100;
                // Markup is profit over the supply price: 125 / 100 * 100 - 100 = 25.00.
                return Numerics.Round(prp_Price_WithoutVAT / prp_Price_Supply_WithoutVAT * 100 - 100, 2);
            }
            set
            {
                var tmp_Markup_Percent = new decimal();

                //Mimo hlavy neni pri poskytnuti sluzby mozne vyuzit marzi!
                if (prp_Price_Supply_WithoutVAT == 0)
                {
                    Price_WithoutVAT = 0;
                    return;
                }

                //Marza
                tmp_Markup_Percent = prp_Price_Supply_WithoutVAT + prp_Price_Supply_WithoutVAT * (value / 100);
                tmp_Markup_Percent = Numerics.Round(tmp_Markup_Percent,
                    Convert.ToByte(prp_DecimalPlace_Price_WithoutVAT == -1 ? 4 : prp_DecimalPlace_Price_WithoutVAT));
                // Takes the same path as the margin setter: the property setter recalculates and
                // records the input mode.
                Price_WithoutVAT = tmp_Markup_Percent;
            }
        }

        /// <summary>
        /// Recalculates only the values paired with the action: the other VAT side of the sale or
        /// supply price, or both VAT-inclusive prices when the rate changes. It writes fields
        /// directly, so it never re-enters the setters or changes the input mode.
        /// </summary>
        public void Prices_Calculating(enm_PriceCalculation u_Action)
        {
            //Urcim pocet desitnych mist
            short tmp_Price_WithoutVAT_DePl, tmp_Price_WithVAT_DePl, tmp_VAT_Rate_DePl;

            // Each setting of -1 is replaced by its default place count before use.
            if (prp_DecimalPlace_Price_WithoutVAT == -1)
                tmp_Price_WithoutVAT_DePl = 4;
            else
                tmp_Price_WithoutVAT_DePl = prp_DecimalPlace_Price_WithoutVAT;


            if (prp_DecimalPlace_Price_WithVAT == -1)
                tmp_Price_WithVAT_DePl = 3;
            else
                tmp_Price_WithVAT_DePl = prp_DecimalPlace_Price_WithVAT;


            if (prp_DecimalPlace_VAT == -1)
                tmp_VAT_Rate_DePl = 2;
            else
                tmp_VAT_Rate_DePl = prp_DecimalPlace_VAT;


            // set_Markup_Percento has no case here, so passing it changes nothing.
            switch (u_Action)
            {
                // A zero rate copies the price instead of calling VAT_Calculating. Every
                // VAT_Calculating call receives the rate's place count plus one as its last
                // argument.
                case enm_PriceCalculation.set_Price_WithoutVAT:
                {
                    //Dopocitam ceny vcetne DPH
                    if (prp_VAT_Rate == 0)
                        prp_Price_WithVAT = Numerics.Round(prp_Price_WithoutVAT, Convert.ToByte(tmp_Price_WithVAT_DePl));
                    else
                        prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithVAT_DePl),
                            Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                    // Rounds again to the with-VAT places after either branch, whatever
                    // VAT_Calculating returned.
                    prp_Price_WithVAT =
                        Numerics.Round(prp_Price_WithVAT, Convert.ToByte(tmp_Price_WithVAT_DePl));
                }
                    break;
                case enm_PriceCalculation.set_Price_WithVAT:
                {
                    //Dopocitam ceny bez DPH
                    if (prp_VAT_Rate == 0)
                        prp_Price_WithoutVAT = Numerics.Round(prp_Price_WithVAT,
                            Convert.ToByte(tmp_Price_WithVAT_DePl));
                    else
                        prp_Price_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_WithVAT, prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithoutVAT_DePl),
                            Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                    // With a zero rate, the copy is first rounded to the with-VAT places and then
                    // here to the without-VAT places. With both settings at -1 that is 3 and then
                    // 4 places, so the result keeps 3.
                    prp_Price_WithoutVAT = Numerics.Round(prp_Price_WithoutVAT,
                        Convert.ToByte(tmp_Price_WithoutVAT_DePl));
                }
                    break;
                // Same steps as the sale-price case, applied to the supply price.
                case enm_PriceCalculation.set_Price_Supply_WithoutVAT:
                {
                    //Dopocitam ceny vcetne DPH
                    if (prp_VAT_Rate == 0)
                        prp_Price_Supply_WithVAT = Numerics.Round(prp_Price_Supply_WithoutVAT,
                            Convert.ToByte(tmp_Price_WithVAT_DePl));
                    else
                        prp_Price_Supply_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_Supply_WithoutVAT,
                            prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithVAT_DePl),
                            Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                    prp_Price_Supply_WithVAT =
                        Numerics.Round(prp_Price_Supply_WithVAT, Convert.ToByte(tmp_Price_WithVAT_DePl));
                }
                    break;
                // Mirrors the set_Price_WithVAT case for the supply price, including the double
                // rounding when the rate is zero.
                case enm_PriceCalculation.set_Price_Supply_WithVAT:
                {
                    //Dopocitam ceny bez DPH
                    if (prp_VAT_Rate == 0)
                        prp_Price_Supply_WithoutVAT = Numerics.Round(prp_Price_Supply_WithVAT,
                            Convert.ToByte(tmp_Price_WithVAT_DePl));
                    else
                        prp_Price_Supply_WithoutVAT = VAT_Calculating.Get_PriceWithoutVAT(prp_Price_Supply_WithVAT,
                            prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithoutVAT_DePl),
                            Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                    prp_Price_Supply_WithoutVAT = Numerics.Round(prp_Price_Supply_WithoutVAT,
                        Convert.ToByte(tmp_Price_WithoutVAT_DePl));
                }
                    break;
                // A zero rate copies both without-VAT prices across unrounded. Otherwise both
                // VAT-inclusive prices are recomputed and rounded, as in the single-price cases.
                case enm_PriceCalculation.set_VAT_Rate:
                {
                    //Pokud neni sazba znama, nechavam tak jak je zadana uzivatelem
                    if (prp_VAT_Rate == 0)
                    {
                        prp_Price_WithVAT = prp_Price_WithoutVAT;
                        prp_Price_Supply_WithVAT = prp_Price_Supply_WithoutVAT;
                    }
                    else
                    {
                        //Dopocitam ceny vcetne DPH
                        prp_Price_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_WithoutVAT, prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithVAT_DePl), Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                        prp_Price_WithVAT = Numerics.Round(prp_Price_WithVAT,
                            Convert.ToByte(tmp_Price_WithVAT_DePl));

                        prp_Price_Supply_WithVAT = VAT_Calculating.Get_PriceWithVAT(prp_Price_Supply_WithoutVAT,
                            prp_VAT_Rate,
                            Convert.ToByte(tmp_Price_WithVAT_DePl),
                            Convert.ToByte(tmp_VAT_Rate_DePl + 1));

                        prp_Price_Supply_WithVAT = Numerics.Round(prp_Price_Supply_WithVAT,
                            Convert.ToByte(tmp_Price_WithVAT_DePl));
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Selects which recalculation Prices_Calculating performs; each price or rate setter
        /// passes its own member.
        /// </summary>
        public enum enm_PriceCalculation
        {
            set_Price_WithoutVAT = 0,
            set_Price_WithVAT = 1,
            set_Price_Supply_WithoutVAT = 2,
            set_Price_Supply_WithVAT = 3,
            set_Markup_Percento = 4,
            set_VAT_Rate = 5
        }
    }
}
