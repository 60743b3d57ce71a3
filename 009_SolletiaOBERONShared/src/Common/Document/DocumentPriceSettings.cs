/*
 * Derives a document's pricing setup from the application configuration, the business partner and
 * the movement document type. SetPriceSettings fills the price level type, discount, markup and
 * the items-without-VAT flag in that order, and PriceLevel later turns the stored level type into
 * a sell price number from 1 to 4. Errors are caught and not rethrown, so fields set before a
 * failure keep their new values and later ones keep their old ones.
 */
using System;

namespace Solletia.OBERON.Shared.Common.Document
{
    public class DocumentPriceSettings
    {
        /// <summary>
        /// Contine nivelul de pret utilizat 
        /// </summary>
        DocumentItem.enm_PriceLevelType prp_PriceLevel_Type;

        /// <summary>
        /// Contine nivelul de pret utilizat 
        /// </summary>
        public DocumentItem.enm_PriceLevelType PriceLevel_Type
        {
            get
            {
                return prp_PriceLevel_Type;
            }
            set
            {
                prp_PriceLevel_Type = value;
            }
        }

        /// <summary>
        /// Maps the level type to a sell price number: SellPrice_2 gives 2, while None, SellPrice_1
        /// and every type not listed, such as the Markup_Percentage or SellPrice_Max that
        /// SetPriceSettings can set, give 1.
        /// </summary>
        public byte PriceLevel
        {
            get
            {
                switch (PriceLevel_Type)
                {
                    case DocumentItem.enm_PriceLevelType.None:
                        return 1;
                    case DocumentItem.enm_PriceLevelType.SellPrice_1:
                        return 1;
                    case DocumentItem.enm_PriceLevelType.SellPrice_2:
                        return 2;
                    case DocumentItem.enm_PriceLevelType.SellPrice_3:
                        return 3;
                    case DocumentItem.enm_PriceLevelType.SellPrice_4:
                        return 4;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// Discount
        /// </summary>
        decimal prp_Discount;

        /// <summary>
        /// Discount
        /// </summary>
        public decimal Discount
        {
            get
            {
                return prp_Discount;
            }

            set
            {
                prp_Discount = value;
            }
        }

        /// <summary>
        /// Markup
        /// </summary>
        decimal prp_Markup;

        /// <summary>
        /// Markup
        /// </summary>
        public decimal Markup
        {
            get
            {
                return prp_Markup;
            }

            set
            {
                prp_Markup = value;
            }
        }

        /// <summary>
        /// VAT-ul se calculeaza la nivel de articol sau pe document ?
        /// </summary>
        bool prp_ItemWithoutVAT;

        /// <summary>
        /// VAT-ul se calculeaza la nivel de articol sau pe document ?
        /// </summary>
        public bool ItemWithoutVAT
        {
            get
            {
                return prp_ItemWithoutVAT;
            }

            set
            {
                prp_ItemWithoutVAT = value;
            }
        }

        #region " Metode pentru setarile de pret "

        /// <summary>
        /// Stock-circulation document types price by markup percentage, and all other types use the
        /// partner's stored price level. Discount comes from the partner and markup from the
        /// document type.
        /// </summary>
        public void SetPriceSettings(ApplicationEnvironment.AppConfiguration u_AppConfiguration, DocumentBusinessPartner u_DocumentBusinessPartner, Solletia.OBERON.Shared.Stock.MovementDocument_Type u_MovementDocument_Type)
        {
            try
            {
                try
                {
                    if (u_MovementDocument_Type.Circulation == Solletia.OBERON.Shared.Stock.MovementDocument_Type.enm_CirculationTypes.Stocks)
                    {
                        PriceLevel_Type = DocumentItem.enm_PriceLevelType.Markup_Percentage;
                    }
                    else
                    {
                        // The partner's numeric level is cast straight to the enum, so its stored
                        // values must match the enum's underlying values; an undefined number
                        // passes the cast and later reads as level 1 in PriceLevel.
                        PriceLevel_Type = (DocumentItem.enm_PriceLevelType)u_DocumentBusinessPartner.LS_Pricing_PriceLevel;
                    }
                }
                catch (Exception)
                {
                    // Reached when the document type or the partner is null or reading them
                    // throws; the level then falls back to SellPrice_Max.
                    PriceLevel_Type = DocumentItem.enm_PriceLevelType.SellPrice_Max;
                }

                Discount = u_DocumentBusinessPartner.LS_Pricing_Discount_Percent;

                // With a null document type the level has already fallen back to SellPrice_Max
                // above, and markup becomes zero here.
                Markup = u_MovementDocument_Type is null ? 0 : u_MovementDocument_Type.Markup_Percentage;

                // Computed last; an exception while reading the partner's discount skips this step
                // and leaves the flag at its previous value.
                ItemWithoutVAT = Set_ItemWithoutVAT(u_AppConfiguration, u_MovementDocument_Type);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns true for a company without VAT handling, false when there is no document type,
        /// and otherwise the document type's own DocumentItemsWithoutVAT flag.
        /// </summary>
        bool Set_ItemWithoutVAT(ApplicationEnvironment.AppConfiguration u_AppConfiguration, Solletia.OBERON.Shared.Stock.MovementDocument_Type u_MovementDocument_Type)
        {
            try
            {
                // A company outside VAT (VAT_None), or with the VAT module off (type NotDefined), always
                // prices items without VAT, whatever the document type says.
                if (u_AppConfiguration.Common.VATRatesInfo.VatType == ApplicationEnvironment.VATRatesInfo.enm_VAT_Type.VAT_None | u_AppConfiguration.Common.VATRatesInfo.VatType == ApplicationEnvironment.VATRatesInfo.enm_VAT_Type.NotDefined)
                    return true;

                if (u_MovementDocument_Type == null)
                    return false;
            }
            catch (Exception ex)
            {
                // An exception while reading the configuration is only logged; control then falls
                // through to the document type's flag.
                System.Console.WriteLine(ex.Message);
            }

            return u_MovementDocument_Type.DocumentItemsWithoutVAT;
        }
        #endregion " Sfarsitul sectiunii - Metode pentru setarile de pret "
    }
}
