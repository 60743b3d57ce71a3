/*
 * Handles unit-of-measure data. It fills a document item's unit details from a list of units,
 * builds a stock card's unit list with the main unit last, and refreshes the shared Unit_List
 * reached through the engine's AppConfigurationIXVOTRO. Common_Units_List asks the web service for
 * units, checks the reply, and passes it to z_ConvertUnitListData, which clears the shared list
 * and refills it one unit at a time. Public methods report failure through a ZalvonoException
 * whose Result is false, and also log it through TrackError. Dispose releases nothing.
 */
using IXVOTRO.AppEngine.AppEngineClasses.Shared;
using Solletia.Basic;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Common.Units;
using Solletia.OBERON.Stock.StockCards;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Trieda sa stará o dátové štruktúrny a funkcie merných jednotiek 
    /// </summary>
    public class UnitsFeatures : BaseFeatures, IDisposable
    {

        #region " Constructors and Destructors "

        /// <summary>
        /// The engine goes to BaseFeatures, and the methods here reach it through _AppEngine.
        /// </summary>
        public UnitsFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {

        }

        #endregion

        #region " Public - functions - "

        /// <summary>
        /// Doplní koeficienty do informacií o položke doku
        /// </summary>
        /// <param name="u_UnitName"></param>
        /// <param name="u_Units"></param>
        /// <param name="urf_DocumentItemUnitInfo"></param>
        /// <returns></returns>
        public ZalvonoException DocumentUnitInfo_Get(string u_UnitName, List<UnitInfo> u_Units, ref DocumentItemUnitInfo urf_DocumentItemUnitInfo)
        {
            // Failures are reported through the returned ZalvonoException rather than thrown; callers
            // must check Result.
            ZalvonoException z_ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                // The caller may pass null and gets a new instance back through the ref.
                if (urf_DocumentItemUnitInfo == null)
                {
                    urf_DocumentItemUnitInfo = new DocumentItemUnitInfo();
                }
                foreach (UnitInfo z_UnitInfo in u_Units)
                {
                    // The name match ignores case, so "KS" and "ks" count as the same unit. A null
                    // u_UnitName or UnitName throws, and the error comes back as a failed
                    // ZalvonoException.
                    if (u_UnitName.ToLower()== z_UnitInfo.UnitName.ToLower())
                    {
                        urf_DocumentItemUnitInfo.Coeficient = z_UnitInfo.UnitCoeficient;
                        urf_DocumentItemUnitInfo.Name= z_UnitInfo.UnitName;
                        urf_DocumentItemUnitInfo.PriceCoeficient = z_UnitInfo.PriceCoeficient;
                        urf_DocumentItemUnitInfo.OnlyIntegerAmount= z_UnitInfo.OnlyIntegerAmount;
                        // The first match wins. For example, with "ks" against units [kg, KS], the
                        // KS entry's coefficients are copied. If nothing matches, the target keeps
                        // its earlier values and Result is still true.
                        break;
                    }
                }
                z_ZalvonoException.Result = true;
                return z_ZalvonoException;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 2, getClassName() + " - DocumentUnitInfo_Get error: " + z_Ex.Message + ".");
                z_ZalvonoException = ZalvonoException.Get(z_Ex.Message);
            }

            return z_ZalvonoException;
        }

        /// <summary>
        /// Vráti zoznam merných jednotiek stockCardu
        /// </summary>
        /// <param name="u_StockCard"></param>
        /// <param name="urf_UnitInfoList"></param>
        /// <returns></returns>
        public ZalvonoException StockCard_UnitInfoList(StockCard u_StockCard, ref List<UnitInfo> urf_UnitInfoList)
        {
            ZalvonoException z_ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                // The caller's list is replaced before the stock card is read. If the card is
                // null, the caller gets back an empty list with a failed result.
                urf_UnitInfoList = new List<UnitInfo>();

                if (u_StockCard.UnitOthers != null)
                {
                    foreach (UnitInfo z_UnitInfo in u_StockCard.UnitOthers)
                    {
                        urf_UnitInfoList.Add(z_UnitInfo);
                    }
                }
                // The main unit is appended last and carries only its name, so its coefficients
                // keep their default values. For example, others [bal, karton] with main "ks" give
                // [bal, karton, ks].
                UnitInfo zb_MainUnit = new UnitInfo
                {
                    UnitName = u_StockCard.Unit,
                };
                urf_UnitInfoList.Add(zb_MainUnit);
                z_ZalvonoException.Result = true;
                return z_ZalvonoException;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 2, getClassName() + " - z_StockCard_UnitInfoList error: " + z_Ex.Message + ".");
                z_ZalvonoException = ZalvonoException.Get(string.Format("Chyba pri konverzii merných jednotiek '{0}'", z_Ex.Message));
            }

            return z_ZalvonoException;
        }

        /// <summary>
        /// Čítanie zoznamu merných jednotiek stockCardu 
        /// </summary>
        /// <returns></returns>
        public ZalvonoException Common_Units_List()
        {
            ZalvonoException z_ZalvonoException = null;
            z_ZalvonoException = ZalvonoException.GetDefault();
            
            try
            {
                OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B z_Ws_ResultValueOfArrayOfUnitInfo = new OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B();
                // The client fills the result through the ref, and a failed call is passed back to
                // the caller unchanged.
                z_ZalvonoException = _AppEngine.WebServiceClient.Common_Units_List(ref z_Ws_ResultValueOfArrayOfUnitInfo);

                if (!z_ZalvonoException.Result)
                {
                    return z_ZalvonoException;
                }
                if (z_Ws_ResultValueOfArrayOfUnitInfo == null)
                {
                    return z_ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe, neboli načítané merné jednotky.");
                }
                // If data is null, the comparison gives null, not 0, so the check fails. The
                // conversion then clears Unit_List, adds nothing and reports success.
                if (z_Ws_ResultValueOfArrayOfUnitInfo?.data?.Length == 0)
                {
                    return z_ZalvonoException = ZalvonoException.Get("Nebola načítaná žiadna merná jednotka.");
                }
                // This replaces the shared Unit_List, so every reader of it sees the new units.
                z_ZalvonoException = z_ConvertUnitListData(z_Ws_ResultValueOfArrayOfUnitInfo);
                if (!z_ZalvonoException.Result)
                {
                    return z_ZalvonoException;
                }
                z_ZalvonoException.Result = true;
                return z_ZalvonoException;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 2, getClassName() + " - Common_Units_List error: " + z_Ex.Message + ".");
                z_ZalvonoException = ZalvonoException.Get(z_Ex.Message);
            }
            return z_ZalvonoException;            
        }

        #endregion

        #region " Internal - functions - "

        /// <summary>
        /// Konvertuje UnitInfo z web služby do triedy v OBERON knižnici
        /// </summary>
        /// <param name="u_WsUnitInfo"></param>
        /// <param name="urf_UnitInfo"></param>
        /// <returns></returns>
        internal void From_Ws_UnitInfo(OBERONServiceGen2.UnitInfo u_WsUnitInfo, ref UnitInfo urf_UnitInfo)
        {
            // Missing coefficients and price become 0 through GetValueOrDefault. A null
            // PackageMode or UnitMovementType throws at .Value and leaves the later fields unset.
            // The error is only logged, because the method returns nothing.
            try
            {
                urf_UnitInfo.UnitCoeficient = u_WsUnitInfo.UnitCoeficient.GetValueOrDefault();
                urf_UnitInfo.PriceCoeficient = u_WsUnitInfo.PriceCoeficient.GetValueOrDefault();
                urf_UnitInfo.PriceWithVAT_Coeficient = u_WsUnitInfo.PriceWithVAT_Coeficient.GetValueOrDefault();
                urf_UnitInfo.PriceWithVAT = u_WsUnitInfo.PriceWithVAT.GetValueOrDefault();
                urf_UnitInfo.UnitName = u_WsUnitInfo.UnitName;
                urf_UnitInfo.PackageStockCardNumber = u_WsUnitInfo.PackageStockCardNumber;
                urf_UnitInfo.OnlyIntegerAmount = u_WsUnitInfo.OnlyIntegerAmount;
                urf_UnitInfo.PackageMode = (UnitInfo.enm_PackageMode)u_WsUnitInfo.PackageMode.Value;
                urf_UnitInfo.PackageStockCardNumber = u_WsUnitInfo.PackageStockCardNumber;
                urf_UnitInfo.UnitMovementType = (UnitInfo.enm_UnitMovementType)u_WsUnitInfo.UnitMovementType.Value;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - ConvertData error: {1}.", getClassName(), z_Ex.Message));
            }
        }

        #endregion

        #region " Private - functions - "

        /// <summary>
        /// Konvertuje UnitList z web služby do triedy v OBERON knižnici
        /// </summary>
        /// <param name="u_UnitsListData"></param>
        /// <returns></returns>
        private ZalvonoException z_ConvertUnitListData(OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B u_UnitsListData)
        {
            ZalvonoException z_ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                // Makes sure the shared list exists, then clears it. A failure partway through the
                // loop therefore leaves only the units added so far.
                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List == null)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List = new List<Unit>();
                }
                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List.Count != 0)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List.Clear();
                }
                // A null reply or null data gives an empty sequence, and the loop is skipped.
                foreach (OBERONServiceGen2.Unit z_WsUnit in u_UnitsListData?.data ?? Enumerable.Empty<OBERONServiceGen2.Unit>())
                {
                    Unit z_UnitInfo = new Unit();
                    // The ref argument has type Unit, which selects the private overload below.
                    From_Ws_UnitInfo(z_WsUnit, ref z_UnitInfo);

                    // The unit is added even if its conversion failed partway, since that overload
                    // only logs.
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List.Add(z_UnitInfo);
                }

                z_ZalvonoException.Result = true;
                return z_ZalvonoException;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertUnitListData error: " + z_Ex.Message + ".");
                z_ZalvonoException = ZalvonoException.Get(string.Format("Chyba pri konverzii merných jednotiek '{0}'", z_Ex.Message));
            }

            return z_ZalvonoException;
        }
        /// <summary>
        /// Konvertuje UnitList z web služby do triedy v OBERON knižnici
        /// </summary>
        /// <param name="u_WsUnit"></param>
        /// <param name="urf_Unit"></param>
        /// <returns></returns>
        private void From_Ws_UnitInfo(OBERONServiceGen2.Unit u_WsUnit, ref Unit urf_Unit)
        {
            // Copies name, notice and the integer-only flag. On failure the unit keeps whatever
            // fields were already set.
            try
            {
                urf_Unit.Name = u_WsUnit.Name;
                urf_Unit.Notice = u_WsUnit.Notice;
                urf_Unit.OnlyIntegerAmount = u_WsUnit.OnlyIntegerAmount;
            }
            catch (Exception z_Ex)
            {
                _AppEngine.TrackError(z_Ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_UnitInfo error: {1}.", getClassName(), z_Ex.Message));
            }
        }
        #endregion

        #region " Dispose "
        private bool disposedValue;
        /// <summary>
        /// Only sets the flag, so repeat calls are harmless. Nothing is released.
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
        #endregion

    }
}
