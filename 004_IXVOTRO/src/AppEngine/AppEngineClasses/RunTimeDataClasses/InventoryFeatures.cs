/*
 * Sends the inventory count for the selected stock card to the web service. The update method
 * reads the current stock, the user's inventory settings and the selected card from the engine's
 * run-time data, builds the update argument and hands it to the web service client. Any exception
 * is logged and turned into a returned error value instead of being thrown.
 */
using System;
using System.Linq;
using Solletia.OBERON.Stock.StockCards;
using System.Diagnostics;
using IXVOTRO.Models.Inventory.InventoryPage;
using Solletia.Basic.Exceptions;
using OBERONServiceGen2;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    public class InventoryFeatures : BaseFeatures, IDisposable
    {
        #region Variables
        private const string CONST_ClassName = nameof(InventoryFeatures);
        bool disposedValue;
        #endregion

        #region Constructors
        public InventoryFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {

        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sends the counted quantity of the selected stock card, or of its chosen variant, to the
        /// web service. Errors are returned as an ZalvonoException rather than thrown.
        /// </summary>
        public ZalvonoException Stock_StockCardInventory_Update(StockCardInventoryModel u_StockCardInventoryModel)
        {
            // Starts from the default value and is replaced by the web service result or by the
            // error built in the catch block.
            ZalvonoException returnValue = ZalvonoException.GetDefault();
            try
            {

                StockCardInventoryUpdateArg stockCardInventoryUpdateArg = new StockCardInventoryUpdateArg()
                {
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    Increment = _AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.IncrementMode_Enabled
                };
                OBERONServiceGen2.StockCardInventory stockCardInventory = new OBERONServiceGen2.StockCardInventory();

                // For a card with variants, the card's counted AmountPhysical is copied onto the
                // variant whose IDNum matches the model's selected variant; for example, a card
                // count of 5 with variant 7 selected gives variant 7 a count of 5. If no variant
                // matches, First throws and the catch block returns the error.
                if(_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.HasVariants)
                {
                    _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected
                        .Variants.Where(variant => variant.IDNum == u_StockCardInventoryModel.Variant_Selected.IDNum).First()
                        .AmountPhysical = _AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected.AmountPhysical;
                }

                // Fills the web service object from the selected card and the model through the
                // ref parameter, and runs after the variant copy above.
                _AppEngine.RunTimeData.StockCardsInventoryFeatures.ToWsStockCardInventory(_AppEngine.RunTimeData.StockCardsInventoryFeatures.StockCardInventory_Selected, u_StockCardInventoryModel, ref stockCardInventory);
                stockCardInventoryUpdateArg.StockCardInventoryItem = stockCardInventory;

                // With the autosend setting on, the sent count is forced to 1 on the first
                // variant, or on the card itself when Variants is null, whatever was counted
                // above.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.InventorySettings.Autosend_Enabled)
                {
                    if (stockCardInventoryUpdateArg.StockCardInventoryItem.Variants != null)
                    {
                        stockCardInventoryUpdateArg.StockCardInventoryItem.Variants[0].AmountPhysical = 1M;
                    }
                    else
                    {
                        stockCardInventoryUpdateArg.StockCardInventoryItem.AmountPhysical = 1M;
                    }
                }

                ResultValueOfstring resultValueOfstring = new ResultValueOfstring();

                returnValue = _AppEngine.WebServiceClient.Stock_StockCardsInventory_Update(stockCardInventoryUpdateArg, ref resultValueOfstring);

                // A failed call is returned exactly as the client gave it, without the catch
                // block's message.
                if (returnValue.Result == false)
                {
                    return returnValue;
                }

                returnValue.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 2, $"{nameof(InventoryFeatures)} - Stock_StockCardInventory_Update error: {ex.Message}.");
                returnValue = ZalvonoException.Get($"Chyba pri odoslaní množstva v inventúre. '{ex.Message}'");
            }
            return returnValue;
        }
        #endregion

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // No resources are released here; the first call only sets the flag.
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
