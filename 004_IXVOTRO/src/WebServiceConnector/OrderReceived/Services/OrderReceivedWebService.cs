using IXVOTRO.Helpers.WebServiceConnector;
using IXVOTRO.Models.Common;
using IXVOTRO.Models.Configuration;
using IXVOTRO.Models.Configuration.CustomerPage;
using IXVOTRO.Models.Configuration.PersonalizationPage;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage.NewOrderReceivedPage;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage.PositionPopup;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage.VerifyPopup;
using IXVOTRO.WebServiceConnector.OrderReceived.DataAccessLayers;
using IXVOTRO.WebServiceConnector.OrderReceived.DataAccessLayers.ConfigurationServiceReference;
using IXVOTRO.WebServiceConnector.OrderReceived.DataAccessLayers.OrderReceivedServiceReference;
using System.Collections.Generic;

namespace IXVOTRO.WebServiceConnector.OrderReceived.Services
{
    /// <summary>
    /// Thin facade over IOrderReceivedDal. Every method forwards its argument unchanged and returns
    /// the DAL result as is, with no validation, caching or error handling, so behaviour on null or
    /// failing input is whatever the DAL does.
    /// </summary>
    public class OrderReceivedWebService
    {
        /// <summary>
        /// Assigned only in the constructor. All calls on this instance go to this one DAL.
        /// </summary>
        IOrderReceivedDal _orderReceivedDal;

        /// <summary>
        /// The argument is not checked. A null DAL is stored and only fails as a
        /// NullReferenceException on the first service call.
        /// </summary>
        public OrderReceivedWebService(IOrderReceivedDal dal)
        {
            _orderReceivedDal = dal;
        }


        /// <summary>
        /// Bestellungen vorhanden und Items laden
        /// </summary>
        public IEnumerable<OrderReceivedModel> LoadOrderReceivedPageItems(string state_type)
        {
            // state_type is passed through untouched. Any filtering by state happens inside the
            // DAL.
            var result = _orderReceivedDal.LoadOrderReceivedItems(state_type);

            return result;
        }


        /// <summary>
        /// Bestellungen hinzufügen
        /// </summary>
        public OrderReceivedAddedResponse AddOrderReceived(OrderReceivedModel model)
        {
            // The response object comes straight from the DAL. Callers must check it themselves,
            // because nothing here inspects it.
            var result = _orderReceivedDal.AddOrderReceived(model);

            return result;
        }


        /// <summary>
        /// Alle Positionen der Bestellungen laden
        /// </summary>
        public OrderReceivedModel LoadOrderReceivedPositionItems(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.LoadOrderReceivedPositionItems(model);

            return result;
        }


        /// <summary>
        /// Bestellung verifizieren
        /// </summary>
        public BaseResponse PostOrderReceivedVerification(OrderReceivedModel model)
        {
            // The BaseResponse is returned without being read. A failed verification only reaches
            // the caller through this result or a DAL exception.
            var result = _orderReceivedDal.PostOrderReceivedVerification(model);

            return result;
        }


        /// <summary>
        /// Bestellungen Isbestandpflichtig laden
        /// </summary>
        public OrderReceivedPositionService LoadOrderReceivedPositionService(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.LoadOrderReceivedPositionService(model);

            return result;
        }


        /// <summary>
        /// Neue Position (In Katalog) für die Bestellungen hinzufügen
        /// </summary>
        public void AddOrderReceivedPosition(OrderReceivedModel model)
        {
            // Returns nothing, so a caller learns of failure only through an exception. Any
            // changes the DAL makes are visible only on the passed model.
            _orderReceivedDal.AddOrderReceivedPosition(model);
        }


        /// <summary>
        /// Neue Position (Freitext) für die Bestellungen hinzufügen
        /// </summary>
        public void AddOrderReceivedPositionFreeStyle(OrderReceivedModel model)
        {
            _orderReceivedDal.AddOrderReceivedPositionFreeStyle(model);
        }


        /// <summary>
        /// Bestellungen laden aus GeneralDataOrderAdds_CHE(Zusatzobjekte) und GeneralDataOrder_CHE
        /// </summary>
        public OrderReceivedModel LoadOrderReceivedDocAdds(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.LoadOrderReceivedDocAdds(model);

            return result;
        }


        /// <summary>
        /// Zum Senden der Barcodedaten (Picklisten)
        /// </summary>
        public void PostOrderReceivedItemSingleSerial(OrderReceivedModel model)
        {
            // Fire-and-forget from the caller's view: there is no result, only exceptions signal
            // that the barcode data was not sent.
            _orderReceivedDal.PostOrderReceivedItemSingleSerial(model);
        }


        /// <summary>
        /// Ruft die BulkGetItemSerials auf
        /// </summary>
        public OrderReceivedModel GetItemSerialNumbers(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.GetItemSerialNumbers(model);

            return result;
        }


        /// <summary>
        /// Ruft die UpdatePositionSerialNumberAllocation auf
        /// </summary>
        public OrderReceivedModel UpdatePositionSerialNumberAllocation(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.UpdatePositionSerialNumberAllocation(model);

            return result;
        }


        /// <summary>
        /// Ruft die GetBatches auf
        /// </summary>
        public OrderReceivedModel GetBatches(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.GetBatches(model);

            return result;
        }


        /// <summary>
        /// Aktualisiert Erfasste Seriennummer/Chargen
        /// </summary>
        public OrderReceivedModel UpdatePositionBatchAllocation(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.UpdatePositionBatchAllocation(model);

            return result;
        }


        /// <summary>
        /// Ruft den Barcode ab
        /// </summary>
        public BarcodePrimaryResponse GetBarcodePrimary(string barcodeData)
        {
            // The raw barcode string is handed on as is. Empty or null input is not filtered here.
            var result = _orderReceivedDal.GetBarcodePrimary(barcodeData);

            return result;
        }


        /// <summary>
        /// Löschen der Position in der Bestellungen gewählt
        /// </summary>
        public BaseResponse DeleteOrderReceivedPositionItem(OrderReceivedModel model)
        {
            // Delete and update both act on the position that the DAL finds in the model. This
            // facade does not check which position is selected.
            var result = _orderReceivedDal.DeleteOrderReceivedPositionItem(model);

            return result;
        }


        /// <summary>
        /// Update der Position in der Bestellungen gewählt
        /// </summary>
        public BaseResponse UpdateOrderReceivedPositionItem(OrderReceivedModel model)
        {
            var result = _orderReceivedDal.UpdateOrderReceivedPositionItem(model);

            return result;
        }
    }
}
