/*
 * Decides whether a stock card, or for barcode searches one of its variants, matches a search
 * value under a chosen find method. A match is reported by setting Result to true on the
 * ZalvonoException from GetDefault; a non-match returns that default unchanged. Any exception,
 * such as a non-numeric value for an IDNum search, is caught and returned as an error result with
 * code 9170.
 */
using System;
using System.Linq;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.StockCards;

namespace Solletia.OBERON.Stock.StockDocumentItems
{
    public static class Features
    {
        public static ZalvonoException FindStockDocumentItem(
            string u_Value,
            StockCard.enm_FindMethod u_FindMethod, StockCard u_StockCard,
            DocumentItem u_DocumentItem)
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                switch (u_FindMethod)
                {
                    // Automatic, and any value without its own case, return the default result.
                    default:
                        if (u_FindMethod == StockCard.enm_FindMethod.Automatic)
                            return result;
                        break;
                    case StockCard.enm_FindMethod.StockCard_IDNum:
                        // Convert.ToInt64 throws on text such as "abc", and the catch turns that
                        // into the 9170 error.
                        if (u_StockCard.IDNum == Convert.ToInt64(u_Value))
                            result.Result = true;
                        return result;
                    case StockCard.enm_FindMethod.StockCard_Number:
                        // Case-insensitive exact match through ToLower on both sides, unlike the
                        // Name search, which matches substrings.
                        if (u_StockCard.CardNumber.ToLower() == u_Value.ToLower())
                            result.Result = true;
                        return result;
                    case StockCard.enm_FindMethod.StockCard_Barcode:
                        // A card-level barcode hit sets Result but does not return when the card
                        // has variants, so Result stays true even if no variant matches below.
                        if (u_StockCard.BarCodes.Contains(u_Value))
                            result.Result = true;
                        if (!u_StockCard.HasVariants)
                            return result;
                        foreach (StockCard_Variant variant in u_StockCard.Variants ?? Enumerable.Empty<StockCard_Variant>())
                        {
                            // When a variant carries the searched barcode and the item has a
                            // variant ID, only that exact variant matches: item variant 7 skips
                            // variant 5 and succeeds at 7. With ID 0, names are compared
                            // case-insensitively, so "Red" matches "red".
                            if (variant.Barcode == u_Value)
                            {
                                if (u_DocumentItem.IDNum_StockCardVariant != 0L)
                                {
                                    if (u_DocumentItem.IDNum_StockCardVariant != variant.IDNum)
                                        continue;
                                    result.Result = true;
                                    return result;
                                }
                                if (!string.IsNullOrEmpty(u_DocumentItem.VariantName) && !string.IsNullOrEmpty(variant.Name) && u_DocumentItem.VariantName.ToLower() == variant.Name.ToLower())
                                {
                                    result.Result = true;
                                    return result;
                                }
                            }
                        }
                        return result;
                    case StockCard.enm_FindMethod.StockCard_ItemCode:
                        if (u_StockCard.CashRegisterCode == u_Value)
                            result.Result = true;
                        return result;
                    case StockCard.enm_FindMethod.StockCard_Name:
                        if (u_StockCard.Name.ToLower().Contains(u_Value.ToLower()))
                            result.Result = true;
                        return result;
                    // Document-item find methods are not evaluated here and end with the default
                    // result.
                    case StockCard.enm_FindMethod.DocumentItem_IDNum:
                        break;
                    case StockCard.enm_FindMethod.DocumentItem_Number:
                        break;
                    case StockCard.enm_FindMethod.DocumentItem_Barcode:
                        break;
                    case StockCard.enm_FindMethod.DocumentItem_ItemCode:
                        break;
                }
                return result;
            }
            catch (Exception ex)
            {
                return ZalvonoException.Get(string.Format("Chyba pri hľadaní skladovej položky. '{0}'", ex.Message), 9170);
            }
        }
    }
}
