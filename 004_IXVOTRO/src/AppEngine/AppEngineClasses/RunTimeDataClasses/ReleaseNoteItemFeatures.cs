/*
 * Converts release-note items between three shapes: a stock card picked in the app, the item
 * object held in run-time data, and the web-service item exchanged with the server. From_StockCard
 * builds a new unsent item from a stock card. From_WsReleaseNoteItem fills an item received from
 * the server and marks it sent. The To_Ws pair turns one item, or a whole list, into service
 * objects for upload. Serial numbers go through SerialNumberFeatures in both directions, and the
 * last chosen price type is kept in the user's release-note settings rather than on this object.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Stock.ReleaseNotes;
using Solletia.OBERON.Stock.SerialNumbers;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static IXVOTRO.AppEngine.AppConfiguration.ReleaseNoteSettings;
using static Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem;
using static Solletia.OBERON.Stock.StockCards.UnitInfo;
using static Solletia.OBERON.Shared.Common.Document.DocumentItem;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
	/// <summary>
	/// Holds no item data of its own; each method works on objects passed in by reference and reads
	/// shared context through the AppEngine given to the base class.
	/// </summary>
	public class ReleaseNoteItemFeatures : BaseFeatures, IDisposable
	{
		private bool disposedValue;

		public ReleaseNoteItemFeatures(AppEngine u_AppEngine) : base(u_AppEngine) { }

		/// <summary>
		/// Získa naposledy vybrany typ ceny pre nacitanie polozky
		/// </summary>
		public enm_ReleaseNoteItem_VATType ItemSelectedPriceType
		{
			get
			{
				return _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.SelectedPriceType;
			}
			// Every assignment writes the value into the user's release-note settings and saves
			// them at once, even when the value has not changed.
			set
			{
				_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.SelectedPriceType = value;
				_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
			}
		}

		/// <summary>
		/// Naplní položku výdajky podľa skladovej karty
		/// </summary>
		public ZalvonoException From_StockCard(StockCard u_StockCard, ref ReleaseNoteItem urf_ReleaseNote_Item)
		{
			// Starts from the default result; if the conversion below throws, the catch logs the
			// error and hands it back as the result.
			ZalvonoException l_ZalvonoException = ZalvonoException.GetDefault();

			// Needs a release note selected in ReleaseNoteFeatures, because its movement document
			// type drives the conversion; without one, the access below throws and the catch
			// returns the error. The target item is changed in place.
			try
			{
				// Nastavujem defaultné hodnoty
				urf_ReleaseNote_Item.SynchroState = enm_SynchroState.NotSent;

				// These links and the stock card are set before the conversion runs. If the
				// conversion fails, the item keeps them while its ItemValues stays as it was.
				urf_ReleaseNote_Item.IDNum_Stock = u_StockCard.StockIDNum;
				urf_ReleaseNote_Item.IDNum_StockCard = u_StockCard.IDNum;
				urf_ReleaseNote_Item.StockCard = u_StockCard;

				// Vytvára novú položku, kedže pri generovaní dáva len adrese nová priestor v pamäti
				Solletia.OBERON.Shared.Common.Document.DocumentItem l_DocumentItem = new Solletia.OBERON.Shared.Common.Document.DocumentItem(this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration);

				// Konvertuj Stock_Card do Document_Item
				l_ZalvonoException = u_StockCard.ConvertTo_DocumentItem(enm_UnitMovementType.Outcoming, ref l_DocumentItem, this._AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.MovementDocument_Type_Object);

				// A failed conversion is returned as it is, not logged here, and ItemValues is not
				// replaced.
				if (!l_ZalvonoException.Result)
				{
					return l_ZalvonoException;
				}

				// Nastavenie na objekt triedy v RunTimeData
				urf_ReleaseNote_Item.ItemValues = l_DocumentItem;

				// Only an empty list is created here, so a card with serial numbers gives an item
				// whose list exists but holds none. A card with none leaves the item's current
				// list untouched.
				if (u_StockCard.SerialNumbers?.Count > 0)
				{
					urf_ReleaseNote_Item.SerialNumbers = new List<SerialNumberItem>();
				}
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_StockCard: {1}.", this.getClassName(), ex.Message));
				// The exception message becomes the returned result, so callers check Result
				// instead of catching.
				l_ZalvonoException = ZalvonoException.Get(ex.Message, ex);
			}

			return l_ZalvonoException;
		}

		#region Conversion Ws 

		/// <summary>
		/// Konvertuje objekt webova sluzba do objektu triedy v RunTimeData
		/// </summary>
		public void From_WsReleaseNoteItem(OBERONServiceGen2.ReleaseNoteItem u_Ws_ReleaseNote_Item, ref ReleaseNoteItem urf_ReleaseNote_Item)
		{
			// Fills an existing item from a server item, and that item's ItemValues must already
			// exist. Errors are only logged, so the caller gets no signal and the item may be left
			// partly filled.
			try
			{
				// Nastavujem defaultné hodnoty
				urf_ReleaseNote_Item.SynchroState = enm_SynchroState.Sent;
				// The item came from the server, so it is marked Sent above and keeps the server's
				// IDNum, unlike an item built from a stock card.
				urf_ReleaseNote_Item.IDNum = u_Ws_ReleaseNote_Item.IDNum;
				urf_ReleaseNote_Item.IDNum_Stock = u_Ws_ReleaseNote_Item.IDNum_Stock;
				urf_ReleaseNote_Item.IDNum_StockCard = u_Ws_ReleaseNote_Item.IDNum_StockCard;

				// Nastavenie hodnot polozky
				urf_ReleaseNote_Item.ItemValues.RecordGUID = Guid.NewGuid().ToString();
				// A new RecordGUID is made above on every call, so loading the same server item
				// twice gives two different GUIDs.
				urf_ReleaseNote_Item.ItemValues.IDNum_Stock = u_Ws_ReleaseNote_Item.IDNum_Stock;
				urf_ReleaseNote_Item.ItemValues.IDNum_StockCard = u_Ws_ReleaseNote_Item.IDNum_StockCard;
				urf_ReleaseNote_Item.ItemValues.IDNum_StockCardVariant = u_Ws_ReleaseNote_Item.IDNum_StockCardVariant;
				urf_ReleaseNote_Item.ItemValues.VariantName = u_Ws_ReleaseNote_Item.VariantName;
				urf_ReleaseNote_Item.ItemValues.Number = u_Ws_ReleaseNote_Item.Number;
				urf_ReleaseNote_Item.ItemValues.CashRegister_Code = u_Ws_ReleaseNote_Item.CashRegisterCode;
				urf_ReleaseNote_Item.ItemValues.BarCode = u_Ws_ReleaseNote_Item.BarCode;
				// The calculation type is fixed to Standard, whatever the server item holds.
				urf_ReleaseNote_Item.ItemValues.ItemCalculateType = enm_ItemCalculateTypes.Standard;
				urf_ReleaseNote_Item.ItemValues.Name = u_Ws_ReleaseNote_Item.Name;
				urf_ReleaseNote_Item.ItemValues.Notice = u_Ws_ReleaseNote_Item.Notice;
				urf_ReleaseNote_Item.ItemValues.Unit = u_Ws_ReleaseNote_Item.Unit;
				urf_ReleaseNote_Item.ItemValues.VAT_Rate = u_Ws_ReleaseNote_Item.VatRate;

				// Nastaví iné MJ ak je
				if ((u_Ws_ReleaseNote_Item.UnitOther != null) &&
					(u_Ws_ReleaseNote_Item.UnitOther.Name != string.Empty) &&
					(u_Ws_ReleaseNote_Item.UnitOther.Coeficient != decimal.Zero))
				{
					// Taken only when the server gives a named alternative unit with a non-zero
					// coefficient. It is set before the amount and price setters below, which are
					// passed unit names.
					DocumentItemUnitInfo l_DI = new DocumentItemUnitInfo();
					l_DI.Name = u_Ws_ReleaseNote_Item.UnitOther.Name;
					l_DI.Coeficient = u_Ws_ReleaseNote_Item.UnitOther.Coeficient;
					l_DI.PriceCoeficient = u_Ws_ReleaseNote_Item.UnitOther.PriceCoeficient;
					l_DI.OnlyIntegerAmount = u_Ws_ReleaseNote_Item.UnitOther.OnlyIntegerAmount;

					urf_ReleaseNote_Item.ItemValues.UnitOtherSET(l_DI, true);
				}

				// Nastavenie hodnot Amount s prihliadnutím na konverziu MJ
				urf_ReleaseNote_Item.ItemValues.Amount_SET(u_Ws_ReleaseNote_Item.Amount, u_Ws_ReleaseNote_Item.Unit, true);

				//Pri kontrole vydaja sa berie vstupne mnozstvo zo servera
				urf_ReleaseNote_Item.AmountStockOut = u_Ws_ReleaseNote_Item.AmountStockOut;

				// Nastavenie hodnot Price s prihliadnutím na konverziu MJ
				if (u_Ws_ReleaseNote_Item.DiscountPercent != decimal.Zero)
				{
					// With a discount, the price before discount is set first and the percentage
					// is applied after it. The price is given in the alternative unit when one
					// passed the test above, otherwise in the base unit. Example: a discount of 10
					// and an undiscounted unit price of 100 pass 100 to PriceSET, and then
					// Discount becomes 10.
					if ((u_Ws_ReleaseNote_Item.UnitOther != null) &&
						(u_Ws_ReleaseNote_Item.UnitOther.Name != string.Empty) &&
						(u_Ws_ReleaseNote_Item.UnitOther.Coeficient != decimal.Zero))
					{
						urf_ReleaseNote_Item.ItemValues.PriceSET(u_Ws_ReleaseNote_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_ReleaseNote_Item.UnitOther.Name, enm_Price_UserInput_VATMode.set_price_WithVAT, true);
						urf_ReleaseNote_Item.ItemValues.Discount = u_Ws_ReleaseNote_Item.DiscountPercent;
					}
					else
					{
						urf_ReleaseNote_Item.ItemValues.PriceSET(u_Ws_ReleaseNote_Item.PriceWithVATWithoutDiscount_Unit, u_Ws_ReleaseNote_Item.Unit, enm_Price_UserInput_VATMode.set_price_WithVAT, true);
						urf_ReleaseNote_Item.ItemValues.Discount = u_Ws_ReleaseNote_Item.DiscountPercent;
					}
				}
				else
				{
					// Without a discount, the final unit price with VAT is used directly, always
					// in the base unit, even when an alternative unit exists.
					urf_ReleaseNote_Item.ItemValues.PriceSET(u_Ws_ReleaseNote_Item.PriceWithVATUnit, u_Ws_ReleaseNote_Item.Unit, enm_Price_UserInput_VATMode.set_price_WithVAT, true);
				}

				// Konvertuj WS SerialNumberItem do SerialNumber 
				if (u_Ws_ReleaseNote_Item.SerialNumbers != null && u_Ws_ReleaseNote_Item.SerialNumbers.Count() > 0)
				{
					// Serial numbers replace the item's list only when the server sends at least
					// one; otherwise any list already on the item stays.
					List<SerialNumberItem> l_SerialNumberItems = new List<SerialNumberItem>();

					this._AppEngine.RunTimeData.SerialNumberFeatures.From_Ws_SerialNumberItems(u_Ws_ReleaseNote_Item.SerialNumbers, ref l_SerialNumberItems);
					urf_ReleaseNote_Item.SerialNumbers = l_SerialNumberItems;
				}
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNoteItem: {1}.", this.getClassName(), ex.Message));
			}
		}

		#endregion

		#region Conversion To_WsReleaseNote_DocumentItems

		/// <summary>
		/// Konvertuje objekt 'ReleaseNote_Item' do objektu webovej sluzby.
		/// </summary>
		public void To_WsReleaseNoteItem(ReleaseNoteItem u_ReleaseNote_Item, ref OBERONServiceGen2.ReleaseNoteItem urf_Ws_ReleaseNote_Item)
		{
			// Copies an item into a service object in place. Any error is logged and rethrown, so
			// the caller sees it.
			try
			{
				// The three IDs come from the item itself, and every other value comes from
				// ItemValues, which must not be null.
				urf_Ws_ReleaseNote_Item.IDNum = u_ReleaseNote_Item.IDNum;
				urf_Ws_ReleaseNote_Item.IDNum_Stock = u_ReleaseNote_Item.IDNum_Stock;
				urf_Ws_ReleaseNote_Item.IDNum_StockCard = u_ReleaseNote_Item.IDNum_StockCard;
				urf_Ws_ReleaseNote_Item.IDNum_StockCardVariant = u_ReleaseNote_Item.ItemValues.IDNum_StockCardVariant;

				urf_Ws_ReleaseNote_Item.VariantName = u_ReleaseNote_Item.ItemValues.VariantName;
				urf_Ws_ReleaseNote_Item.Number = u_ReleaseNote_Item.ItemValues.Number;
				urf_Ws_ReleaseNote_Item.CashRegisterCode = u_ReleaseNote_Item.ItemValues.CashRegister_Code;

				if (u_ReleaseNote_Item.SerialNumbers != null)
				{
					if (u_ReleaseNote_Item.SerialNumbers?.Count >= 1)
					{
						// The array is sized to the list, and each slot is filled by
						// SerialNumberFeatures. With an empty list, the service object's
						// SerialNumbers is not assigned at all.
						OBERONServiceGen2.SerialNumberItem[] l_WSSerialNumberItem = new OBERONServiceGen2.SerialNumberItem[u_ReleaseNote_Item.SerialNumbers.Count()];

						for (int i = 0; i < u_ReleaseNote_Item.SerialNumbers.Count(); i++)
						{
							OBERONServiceGen2.SerialNumberItem l_SerialNumberWs = null;
							this._AppEngine.RunTimeData.SerialNumberFeatures.To_WS_SerialNumberItem(u_ReleaseNote_Item.SerialNumbers[i], out l_SerialNumberWs);
							l_WSSerialNumberItem[i] = l_SerialNumberWs;
						}

						urf_Ws_ReleaseNote_Item.SerialNumbers = l_WSSerialNumberItem;
					}
				}

				// Prenos alternatívnej miery
				if (u_ReleaseNote_Item.ItemValues.IsUnitOther)
				{
					// UnitOther and AmountUnitOther are filled only for items with an alternative
					// unit; otherwise they keep whatever the service object already held.
					urf_Ws_ReleaseNote_Item.UnitOther = new OBERONServiceGen2.Document_ItemUnitInfo();
					urf_Ws_ReleaseNote_Item.AmountUnitOther = u_ReleaseNote_Item.ItemValues.Amount_UnitOther;
					urf_Ws_ReleaseNote_Item.UnitOther.Name = u_ReleaseNote_Item.ItemValues.UnitOther.Name;
					urf_Ws_ReleaseNote_Item.UnitOther.Coeficient = u_ReleaseNote_Item.ItemValues.UnitOther.Coeficient;
					urf_Ws_ReleaseNote_Item.UnitOther.PriceCoeficient = u_ReleaseNote_Item.ItemValues.UnitOther.PriceCoeficient;
					urf_Ws_ReleaseNote_Item.UnitOther.OnlyIntegerAmount = u_ReleaseNote_Item.ItemValues.UnitOther.OnlyIntegerAmount;
				}

				// Prenos zakladnych hodnot
				urf_Ws_ReleaseNote_Item.Name = u_ReleaseNote_Item.ItemValues.Name;
				urf_Ws_ReleaseNote_Item.Amount = u_ReleaseNote_Item.ItemValues.Amount_Unit;
				urf_Ws_ReleaseNote_Item.AmountStockOut = u_ReleaseNote_Item.AmountStockOut;
				urf_Ws_ReleaseNote_Item.Unit = u_ReleaseNote_Item.ItemValues.Unit;
				urf_Ws_ReleaseNote_Item.PriceWithVATUnit = u_ReleaseNote_Item.ItemValues.Price_WithVAT_Unit;
				urf_Ws_ReleaseNote_Item.PriceWithVAT = u_ReleaseNote_Item.ItemValues.Price_WithVAT;
				urf_Ws_ReleaseNote_Item.PriceWithoutVATUnit = u_ReleaseNote_Item.ItemValues.Price_WithoutVAT_Unit;
				urf_Ws_ReleaseNote_Item.PriceWithoutVAT = u_ReleaseNote_Item.ItemValues.Price_WithoutVAT;
				urf_Ws_ReleaseNote_Item.BarCode = u_ReleaseNote_Item.ItemValues.BarCode;
				urf_Ws_ReleaseNote_Item.VatRate = u_ReleaseNote_Item.ItemValues.VAT_Rate;
				urf_Ws_ReleaseNote_Item.DiscountPercent = u_ReleaseNote_Item.ItemValues.Discount;
				urf_Ws_ReleaseNote_Item.PriceWithVATWithoutDiscount = u_ReleaseNote_Item.ItemValues.Price_WithVAT_WithoutDiscount;
				urf_Ws_ReleaseNote_Item.PriceWithVATWithoutDiscount_Unit = u_ReleaseNote_Item.ItemValues.Price_WithVAT_WithoutDiscount_Unit;
				urf_Ws_ReleaseNote_Item.Notice = u_ReleaseNote_Item.ItemValues.Notice;
				// Foreign currency is always reported as false, whatever the item holds.
				urf_Ws_ReleaseNote_Item.ForeignCurrency = false;
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNoteItem: {1}.", this.getClassName(), ex.Message));
				throw;
			}
		}

		public void To_WsReleaseNote_Items(List<ReleaseNoteItem> u_ReleaseNote_Items, ref OBERONServiceGen2.ReleaseNoteItem[] urf_WS_ReleaseNote_Items)
		{
			try
			{
				// A null or empty list returns without touching the output array, so the caller
				// keeps the array it passed in, which may be null.
				if (u_ReleaseNote_Items == null)
				{
					return;
				}

				if (u_ReleaseNote_Items.Count == 0)
				{
					return;
				}

				// A new array replaces the caller's, with one slot per item in the same order.
				// Each slot gets a new service object before it is filled.
				urf_WS_ReleaseNote_Items = new OBERONServiceGen2.ReleaseNoteItem[u_ReleaseNote_Items.Count];

				for (int g = 0; g < u_ReleaseNote_Items.Count; g++)
				{
					OBERONServiceGen2.ReleaseNoteItem l_WS_DocItemRelease = new OBERONServiceGen2.ReleaseNoteItem();
					// An item's error is logged and passed on, so a partly filled entry stops the
					// batch rather than being sent.
					this._AppEngine.RunTimeData.ReleaseNoteItemFeatures.To_WsReleaseNoteItem(u_ReleaseNote_Items[g], ref l_WS_DocItemRelease);

					urf_WS_ReleaseNote_Items[g] = l_WS_DocItemRelease;
				}
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNote_Items: {1}.", this.getClassName(), ex.Message));
				throw;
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
