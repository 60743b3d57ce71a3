/*
 * Turns the price list held in a document item's price features into a list of price-item models
 * for a picker, one model per price entry, each filled by its own From_PriceEnginePriceItem. The
 * list is created empty in the constructor and refilled in place by From_DocumentItemFeatures.
 */
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.ObjectModel;

namespace IXVOTRO.Models.Common.DocumentItemPricePickerPage
{
    public class DocumentItemPricePickerModel : BaseModel
    {
        string recordGUID;
        List<PriceEnginePriceItemModel> priceEnginePrice_List;

        public DocumentItemPricePickerModel()
        {
            PriceEnginePrice_List = new List<PriceEnginePriceItemModel>();
        }

        public string RecordGUID
        {
            get { return recordGUID; }
            set { SetProperty(ref recordGUID, value); }
        }
        public List<PriceEnginePriceItemModel> PriceEnginePrice_List
        {
            get { return priceEnginePrice_List; }
            set { SetProperty(ref priceEnginePrice_List, value); }
        }

        internal void From_DocumentItemFeatures(DocumentItemPriceFeatures u_DocumentItemPriceFeatures)
        {
            try
            {
                // Clearing first makes a repeated call replace the earlier entries rather than add
                // to them; the same list instance is reused, so the property setter is not
                // invoked.
                PriceEnginePrice_List.Clear();
                // A null Prices array is treated as empty and leaves the list empty.
                foreach (Solletia.OBERON.Shared.Common.Document.PriceEngine.stc_PriceItem PriceItem in u_DocumentItemPriceFeatures.PriceEngine.Prices ?? Enumerable.Empty<Solletia.OBERON.Shared.Common.Document.PriceEngine.stc_PriceItem>())
                {
                    PriceEnginePriceItemModel PriceItemModel = new PriceEnginePriceItemModel();
                    PriceItemModel.From_PriceEnginePriceItem(PriceItem);
                    PriceEnginePrice_List.Add(PriceItemModel);
                }
            }
            catch (Exception ex)
            {
                // If anything throws partway through the loop, the entries added so far stay in
                // the list.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
