/*
 * Converts serial-number data between the web-service types, the run-time item and serial-number
 * objects, and the app's models. It also holds the serial number selected for detail display and
 * the chosen stock movement type. The service-to-item direction fills each release-note item's
 * list, and the item-to-service direction fills each slot of an item's upload array. Dates go
 * through SOAP conversion only when a service type is on one side; between run-time and model
 * types they are copied as they are. Only ConvertModelsToSerialNumberItem reports failure, through
 * a ZalvonoException; the other methods log errors and may leave their target partly filled.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using Solletia.Basic;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static Solletia.Basic.Exceptions.ZalvonoException;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
	public class SerialNumberFeatures : BaseFeatures, IDisposable
	{
		private bool disposedValue;

		public SerialNumberFeatures(AppEngine u_AppEngine) : base(u_AppEngine) { }

        /// <summary>
        /// Zvoleny zobrazenie detailu o seriovom cisle
        /// </summary>
        public SerialNumber SerialNumber_Selected
		{
			get; set;
		}

		/// <summary>
		/// Vybrany typ skladoveho pohybu
		/// </summary>
		public MovementDocument_Type.enm_MovementTypes MovementType
		{
			get; set;
		}

		/// <summary>
		/// Konvertuje _ws SerialNumberItems[] na List<SerialNumberItem>
		/// </summary>
		/// <param name="u_SerialNumbers"></param>
		/// <param name="urf_SerialNumbers"></param>
		public void From_Ws_SerialNumberItems(OBERONServiceGen2.SerialNumberItem[] u_SerialNumbers, ref List<SerialNumberItem> urf_SerialNumbers)
		{
			// Appends to the given list and creates it when it is null. The list is not cleared,
			// so items already in it stay ahead of the converted ones. A null array converts
			// nothing.
			try
			{
				if (urf_SerialNumbers == null)
				{
					urf_SerialNumbers = new List<SerialNumberItem>();
				}

				foreach (OBERONServiceGen2.SerialNumberItem l_WsSerialNumberItem in u_SerialNumbers ?? Enumerable.Empty<OBERONServiceGen2.SerialNumberItem>())
				{
					SerialNumberItem l_SerialNumberItem = new SerialNumberItem();
					// Errors for one entry are caught inside From_Ws_SerialNumber_Item, so even a
					// null or bad entry is still added, partly filled, and the loop goes on.
					From_Ws_SerialNumber_Item(l_WsSerialNumberItem, ref l_SerialNumberItem);
					urf_SerialNumbers.Add(l_SerialNumberItem);
				}
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_SerialNumber_DocumentItem error: {1}.", this.getClassName(), ex.Message));
			}
		}

		/// <summary>
		/// Konvertuje objekt ws_SerialNumber_Item na objekt SerialNumberItem
		/// </summary>
		/// <param name="u_WSSerialNumber_Item"></param>
		/// <param name="urf_SerialNumber_Item"></param>
		public void From_Ws_SerialNumber_Item(OBERONServiceGen2.SerialNumberItem u_WSSerialNumber_Item, ref SerialNumberItem urf_SerialNumber_Item)
		{
			// A null target is replaced by a new object, which the caller receives through ref.
			try
			{
				if (urf_SerialNumber_Item == null)
				{
					urf_SerialNumber_Item = new SerialNumberItem();
				}

				urf_SerialNumber_Item.SerialNumber = u_WSSerialNumber_Item.SerialNumber;
				urf_SerialNumber_Item.Amount = u_WSSerialNumber_Item.Amount;
				urf_SerialNumber_Item.Unit = u_WSSerialNumber_Item.Unit;
				// Server dates arrive in SOAP form and are read as local time, because isUTC is
				// false.
				urf_SerialNumber_Item.DateProduction = DateAndTime.Convert_DateTime_FromSOAP(u_WSSerialNumber_Item.DateProduction, isUTC: false);
				urf_SerialNumber_Item.DateWarrantedIn = DateAndTime.Convert_DateTime_FromSOAP(u_WSSerialNumber_Item.DateWarrantedIn, isUTC: false);
				urf_SerialNumber_Item.DateWarrantedOut = DateAndTime.Convert_DateTime_FromSOAP(u_WSSerialNumber_Item.DateWarrantedOut, isUTC: false);

            }
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_SerialNumberItem error: {1}.", this.getClassName(), ex.Message));
			}
		}

        /// <summary>
        /// konvertuje objekt SerialNumberModel do objektu Serial Number
        /// </summary>
        /// <param name="u_SerialNumberModel"></param>
        /// <returns></returns>
        public SerialNumber ConvertToSerialNumberFromModel(SerialNumberModel u_SerialNumberModel)
		{
			SerialNumber l_SerialNumber = null;

			// If the model is null, the initializer throws before l_SerialNumber is assigned, so
			// the method logs the error and returns null.
			try
			{
				l_SerialNumber = new SerialNumber()
				{
					Amount = u_SerialNumberModel.Amount,
					Number = u_SerialNumberModel.SerialNumber,
					DateProduction = u_SerialNumberModel.Date_Production,
					DateWarrantedOut = u_SerialNumberModel.Date_Warranted_Out,
					DateWarrantedIn = u_SerialNumberModel.Date_Warranted_In,
				};
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ConvertToSerialNumberFromModel error: {1}.", this.getClassName(), ex.Message));
			}

			return l_SerialNumber;
		}

        /// <summary>
        /// konvertuje objekt List<SerialNumberModel> do objektu SerialNumberItem
        /// </summary>
        /// <param name="u_SerialNumberModelList"></param>
        /// <param name="urf_SerialNumberList"> List SerialNumberItems</param>
        /// <returns></returns>
        public ZalvonoException ConvertModelsToSerialNumberItem( List<SerialNumberModel> u_SerialNumberModelList, ref List<SerialNumberItem> urf_SerialNumberList)
        {
            ZalvonoException l_ZalvonoException = ZalvonoException.GetDefault();

            try
            {
				// The list is always replaced here, never appended to, unlike
				// From_Ws_SerialNumberItems. A null model list gives an empty list and a true
				// result.
				urf_SerialNumberList = new List<SerialNumberItem>();

				foreach (SerialNumberModel l_SerialNumberModel in u_SerialNumberModelList ?? Enumerable.Empty<SerialNumberModel>())
				{
					SerialNumberItem l_SerialNumberItem = new SerialNumberItem()
					{
						SerialNumber = l_SerialNumberModel.SerialNumber,
						Amount = l_SerialNumberModel.Amount,
						DateProduction = l_SerialNumberModel.Date_Production,
						DateWarrantedIn = l_SerialNumberModel.Date_Warranted_In,
						DateWarrantedOut = l_SerialNumberModel.Date_Warranted_Out
					};

					urf_SerialNumberList.Add(l_SerialNumberItem);
				}
				l_ZalvonoException.Result = true;

				return l_ZalvonoException;
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - ConvertModelsToSerialNumberItem error: {1}.", this.getClassName(), ex.Message));
				// On failure, the caller's list holds the items converted so far, and the result
				// carries the message with code 1 and type Other.
				l_ZalvonoException = ZalvonoException.Get("Chyba pri konverzii sériových čísiel '" + ex.Message + "'", 1, enm_ExceptionTypes.Other);
			}

			return l_ZalvonoException;
		}

		#region 'From_XXX'
		/// <summary>
		/// Konvertuje webove volanie typu SerialNumber na RunTimeData SerialNumber
		/// </summary>
		/// <param name="u_WsSerialNumber"></param>
		/// <param name="urf_SerialNumber"></param>
		internal void From_Ws_SerialNumber(OBERONServiceGen2.SerialNumber u_WsSerialNumber, ref SerialNumber urf_SerialNumber)
		{
			// Unlike the item conversion, this method does not create a null target. A null target
			// throws, the error is logged, and the caller's variable stays null.
			try
			{
				urf_SerialNumber.IDNum_Stock = u_WsSerialNumber.IDNum_Stock;
				urf_SerialNumber.IDNum_Stock_Card = u_WsSerialNumber.IDNum_Stock_Card;
				urf_SerialNumber.StockCard_Name = u_WsSerialNumber.StockCard_Name;
				urf_SerialNumber.StockCard_Number = u_WsSerialNumber.StockCard_Number;
				urf_SerialNumber.Notice = u_WsSerialNumber.Notice;
				urf_SerialNumber.Number = u_WsSerialNumber.Number;
				urf_SerialNumber.Amount = u_WsSerialNumber.Amount;
				urf_SerialNumber.DateProduction = DateAndTime.Convert_DateTime_FromSOAP(u_WsSerialNumber.Date_Production, isUTC: false);
				urf_SerialNumber.DateWarrantedIn = DateAndTime.Convert_DateTime_FromSOAP(u_WsSerialNumber.Date_Warranted_In, isUTC: false);
				urf_SerialNumber.DateWarrantedOut = DateAndTime.Convert_DateTime_FromSOAP(u_WsSerialNumber.Date_Warranted_Out, isUTC: false);
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_SerialNumber error: {1}.", this.getClassName(), ex.Message));
			}
		}

		/// <summary>
		/// Konvertuje objekt SerialNumberItem na objekt SerialNumber
		/// </summary>
		/// <param name="u_SerialNumber_Item"></param>
		/// <param name="urf_SerialNumber"></param>
		internal void From_SerialNumber_Item(SerialNumberItem u_SerialNumber_Item, ref SerialNumber urf_SerialNumber)
		{
			try
			{
				// Dates are copied directly, because both objects already hold them in converted
				// form; no SOAP handling is needed.
				urf_SerialNumber.Number = u_SerialNumber_Item.SerialNumber;
				urf_SerialNumber.Amount = u_SerialNumber_Item.Amount;
				urf_SerialNumber.DateProduction = u_SerialNumber_Item.DateProduction;
				urf_SerialNumber.DateWarrantedIn = u_SerialNumber_Item.DateWarrantedIn;
				urf_SerialNumber.DateWarrantedOut = u_SerialNumber_Item.DateWarrantedOut;
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_SerialNumber_Item error: {1}.", this.getClassName(), ex.Message));
			}
		}
		#endregion

		#region To_XXX
		/// <summary>
		/// Konvertuje v RunTimeData objekt SerialnuberItem na WS objekt SerialNumberItem
		/// </summary>
		internal void To_WS_SerialNumberItem(SerialNumberItem u_SerialNumberItem, out OBERONServiceGen2.SerialNumberItem out_WSSerialNumberItem)
		{
			// The output object is created before the try, so callers always receive an object,
			// even when the input is null or copying fails partway. To_WsReleaseNoteItem stores it
			// in its array either way.
			out_WSSerialNumberItem = new OBERONServiceGen2.SerialNumberItem();

			try
			{
				out_WSSerialNumberItem.Amount = u_SerialNumberItem.Amount;
				out_WSSerialNumberItem.Unit = u_SerialNumberItem.Unit;
				out_WSSerialNumberItem.SerialNumber = u_SerialNumberItem.SerialNumber;
				// Dates go back to SOAP form, the reverse of From_Ws_SerialNumber_Item.
				out_WSSerialNumberItem.DateProduction = DateAndTime.Convert_DateTime_ToSOAP(u_SerialNumberItem.DateProduction);
				out_WSSerialNumberItem.DateWarrantedIn = DateAndTime.Convert_DateTime_ToSOAP(u_SerialNumberItem.DateWarrantedIn);
				out_WSSerialNumberItem.DateWarrantedOut = DateAndTime.Convert_DateTime_ToSOAP(u_SerialNumberItem.DateWarrantedOut);
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - To_WS_SerialNumberItem error: {1}.", this.getClassName(), ex.Message));
			}
		}
		#endregion
		/// <summary>
		/// Only records that disposal ran; a later call finds the flag set and does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
