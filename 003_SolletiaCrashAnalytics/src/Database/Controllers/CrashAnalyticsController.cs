/*
 * Turns a crash event into a stored row, and reads stored rows back out for upload. SaveAnalytics
 * validates the CrashAnalyticsEventInfo and merges it with the install-wide values in the
 * LogEngine's AnalyticsArgs, where DeviceOS is evaluated at that moment. It adds the local save
 * time as TelemetryDate and then inserts the row. GetDataForWebService loads every row and wraps
 * each one in a CrashAnalyticsSendData through CrashAnalyticsModel.FromCrashAnalyticsDataModel.
 * DeleteAnalytics removes one row by Id. All work runs on the single SQLiteConnection handed in by
 * the constructor.
 */
using Solletia.Basic.Exceptions;
using Solletia.CrashAnalytics.AppEngine;
using Solletia.CrashAnalytics.Database.Models;
using Solletia.CrashAnalytics.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solletia.CrashAnalytics.Database.Controllers
{
    /// <summary>
    /// Stores, lists and deletes records in the crashanalytics table. Every public method except
    /// CrashAnalyticsTableIsEmpty reports through ZalvonoException instead of throwing.
    /// </summary>
    public class CrashAnalyticsController : BaseController
    {
        /// <summary>
        /// Spojenie na databázu.
        /// </summary>
        private SQLiteConnection lc_SQLiteConnection;

        /// <summary>
        /// Konštruktor.
        /// </summary>
        /// <param name="u_AppEngine"></param>
        /// <param name="u_SQLiteConnection"></param>
        public CrashAnalyticsController(LogEngine u_AppEngine, SQLiteConnection u_SQLiteConnection) : base(u_AppEngine)
        {
            // Connector owns the connection; this class only uses it and never closes it.
            lc_SQLiteConnection = u_SQLiteConnection;
        }

        /// <summary>
        /// Uloží analytiku.
        /// </summary>
        /// <param name="u_CrashAnalyticsEventInfo"></param>
        /// <returns></returns>
        public ZalvonoException SaveAnalytics(CrashAnalyticsEventInfo u_CrashAnalyticsEventInfo)
        {
            // ER is replaced at each step. Callers check Result, and any failing step returns its
            // own ZalvonoException at once.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                // AnalyticsArgs supplies the install-wide fields (company, app and device), and no
                // row can be built without it, so this check comes before the event null check.
                if (_AppEngine.AnalyticsArgs == null)
                {
                    return ER = ZalvonoException.Get("Chyba pri uložení analytických dát. Objekt pre uloženie analytických dát nie je inicializovaný.", 1);
                }

                if (u_CrashAnalyticsEventInfo == null)
                {
                    return ER = ZalvonoException.Get("Chyba pri uložení analytických dát. Objekt pre uloženie analytických dát nie je inicializovaný.", 1);
                }

                // Validácia.
                ER = Validate_CrashAnalyticsEventInfo(u_CrashAnalyticsEventInfo);
                // Validation returns a ZalvonoException with Result true only when Message and
                // MessageFull are both non-empty; otherwise its error is passed back unchanged.
                if (ER.Result == false)
                {
                    return ER;
                }

                // Naplnenie dát.
                Models.CrashAnalytics CrashAnalytic = new Models.CrashAnalytics
                {
                    IdentificationNumber = _AppEngine.AnalyticsArgs.IdentificationNumber,
                    Name = _AppEngine.AnalyticsArgs.Name,
                    City = _AppEngine.AnalyticsArgs.City,
                    BranchName = _AppEngine.AnalyticsArgs.BranchName,
                    AppName = _AppEngine.AnalyticsArgs.AppName,
                    Version = _AppEngine.AnalyticsArgs.Version,
                    APIVersion = _AppEngine.AnalyticsArgs.APIVersion,
                    DeviceID = _AppEngine.AnalyticsArgs.DeviceID,
                    DeviceInfo = _AppEngine.AnalyticsArgs.DeviceInfo,
                    DeviceOS = _AppEngine.AnalyticsArgs.DeviceOS,
                    TelemetryDate = DateTime.Now,
                    TelemetryType = u_CrashAnalyticsEventInfo.TelemetryType,
                    ValueStr = u_CrashAnalyticsEventInfo.ValueStr,
                    ValueNum = u_CrashAnalyticsEventInfo.ValueNum,
                    Message = u_CrashAnalyticsEventInfo.Message,
                    MessageFull = u_CrashAnalyticsEventInfo.MessageFull,
                    ByteData = u_CrashAnalyticsEventInfo.ByteData
                };

                // CompanyDBGUID is optional. An empty value leaves CompanyDBGUIDBytes null, and
                // text that Guid cannot parse is silently ignored, so a bad identifier never
                // blocks saving the event. A valid GUID becomes its 16-byte form, which matches
                // the column's MaxLength(16).
                try
                {
                    if (!String.IsNullOrEmpty(_AppEngine.AnalyticsArgs.CompanyDBGUID))
                    {
                        CrashAnalytic.CompanyDBGUIDBytes = new Guid(_AppEngine.AnalyticsArgs.CompanyDBGUID).ToByteArray();
                    }
                }
                catch (Exception)
                { }

                // Insert assigns the autoincrement Id to the object; a failure here is returned as
                // is.
                ER = InsertAnalyticsData(CrashAnalytic);
                if (ER.Result == false)
                {
                    return ER;
                }

                ER.Result = true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception, for example from a null _AppEngine, becomes an error
                // result that carries the exception message.
                ER = ZalvonoException.Get("Chyba pri uložení analytických dát. '" + ex.Message + "'", 1);
            }

            return ER;
        }

        /// <summary>
        /// Vymaže analytické dáta.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ZalvonoException DeleteAnalytics(int Id)
        {
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                // Looks up the row by primary key; FirstOrDefault yields null when no row has this
                // Id.
                var AnalyticsRT = lc_SQLiteConnection.Table<Models.CrashAnalytics>().Where(x => x.Id == Id).FirstOrDefault();
                // An Id with no matching row is not an error: the method falls through and reports
                // success, so deleting the same Id twice reports success both times.
                if(AnalyticsRT != null)
                {
                    ER = DeleteAnalyticsData(AnalyticsRT);
                    if(ER.Result == false)
                    {
                        return ER;
                    }
                }

                ER.Result = true;
            }
            catch (Exception ex)
            {
                ER = ZalvonoException.Get("Chyba pri vymazaní už odoslaných analytických dát. " + ex.Message, 1);
            }

            return ER;
        }

        /// <summary>
        /// Vráti informáciu, či je prázdna tabuľka na analytiku pre odoslanie na server.
        /// </summary>
        /// <returns></returns>
        public bool CrashAnalyticsTableIsEmpty()
        {
            // A query failure is caught and reported as not empty (false), so this method never
            // throws, and callers cannot tell a failure from pending rows.
            try
            {
                // ToList returns an empty list, not null, when the table has no rows, so Count ==
                // 0 is the case that yields true.
                if (CrashAnalyticsList() == null || CrashAnalyticsList().Count == 0)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Načíta dáta na odoslanie na server.
        /// </summary>
        /// <returns></returns>
        public ZalvonoException GetDataForWebService(ref List<CrashAnalyticsSendData> urf_CrashAnalyticsSendDataList)
        {
            // urf_CrashAnalyticsSendDataList is passed by ref and replaced only after rows are
            // found. On an empty table it keeps the caller's value, and an error result is
            // returned.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                var resultData = CrashAnalyticsList();

                if (resultData == null || resultData.Count == 0)
                {
                    return ER = ZalvonoException.Get("Chyba pri načítaní dát pre odoslanie na server. Záznamy pre odoslanie neboli nájdené.", 1);
                }

                // Built fresh, so any earlier contents of the caller's list are discarded.
                urf_CrashAnalyticsSendDataList = new List<CrashAnalyticsSendData>();

                // One CrashAnalyticsSendData is made per row, in the order the table returns them.
                // Each gets a new CrashAnalyticsModel that replaces the one its constructor
                // created.
                foreach (var item in resultData)
                {
                    CrashAnalyticsSendData CrashAnalyticsSendData = new CrashAnalyticsSendData();
                    CrashAnalyticsModel CrashAnalytics = new CrashAnalyticsModel();

                    // If a conversion fails, the loop stops and returns that error. The list then
                    // holds only the rows converted so far, and the caller already sees it through
                    // ref.
                    ER = CrashAnalytics.FromCrashAnalyticsDataModel(item);
                    if (ER.Result == false)
                    {
                        return ER;
                    }

                    CrashAnalyticsSendData.CrashAnalytics = CrashAnalytics;
                    urf_CrashAnalyticsSendDataList.Add(CrashAnalyticsSendData);
                }                

                ER.Result = true;
            }
            catch (Exception ex)
            {
                ER = ZalvonoException.Get("Chyba pri konverzii údajov analytických dát na odoslanie. " + ex.Message, 1);
            }

            return ER;
        }

        #region [ ********* Private Methods ******* ]

        /// <summary>
        /// Validácia na zadané vstupné hodnoty.
        /// </summary>
        /// <param name="u_CrashAnalyticsEventInfo"></param>
        /// <returns></returns>
        private ZalvonoException Validate_CrashAnalyticsEventInfo(CrashAnalyticsEventInfo u_CrashAnalyticsEventInfo)
        {
            // Only Message and MessageFull are required; TelemetryType, ValueStr, ValueNum and
            // ByteData may be default or null. Whitespace-only text passes, because IsNullOrEmpty
            // does not trim.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                if (String.IsNullOrEmpty(u_CrashAnalyticsEventInfo.Message))
                {
                    return ER = ZalvonoException.Get("Chyba pri uložení analytických dát. Chýba popis chyby.", 1);
                }

                if (String.IsNullOrEmpty(u_CrashAnalyticsEventInfo.MessageFull))
                {
                    return ER = ZalvonoException.Get("Chyba pri uložení analytických dát. Chýba detailný popis chyby.", 1);
                }

                ER.Result = true;
            }
            catch (Exception ex)
            {
                return ER = ZalvonoException.Get("Chyba pri uložení analytických dát. Chyba pri validácii dát. '" + ex.Message + "'", 1);
            }

            return ER;
        }

        /// <summary>
        /// Uloží analytické dáta do databázy.
        /// </summary>
        /// <param name="u_CrashAnalytics"></param>
        /// <returns></returns>
        private ZalvonoException InsertAnalyticsData(Models.CrashAnalytics u_CrashAnalytics)
        {
            // Insert returns the number of rows added, and 1 is the expected count for a single
            // object.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                var Result = lc_SQLiteConnection.Insert(u_CrashAnalytics);
                if (Result == 1)
                {
                    ER.Result = true;
                }
                else
                {
                    ER = ZalvonoException.Get("Chyba pri uložení analytických dát do databázy.", 1);
                }

                ER.Result = true;
            }
            catch (Exception ex)
            {
                ER = ZalvonoException.Get("Chyba pri uložení analytických dát do databázy. " + ex.Message, 1);
            }

            return ER;
        }

        /// <summary>
        /// Načíta všetky analytické údaje pre serverové odoslanie.
        /// </summary>
        /// <returns></returns>
        private List<Models.CrashAnalytics> CrashAnalyticsList()
        {
            // Reads the whole table into memory, including every ByteData blob, with no filter or
            // ordering.
            return lc_SQLiteConnection.Table<Models.CrashAnalytics>().ToList();
        }

        /// <summary>
        /// Vymaže analytické dáta z databázy.
        /// </summary>
        /// <param name="u_CrashAnalytics"></param>
        /// <returns></returns>
        private ZalvonoException DeleteAnalyticsData(Models.CrashAnalytics u_CrashAnalytics)
        {
            // Delete removes the row by the object's primary key, so only Id matters here; it
            // returns the count of rows removed.
            ZalvonoException ER = ZalvonoException.GetDefault();

            try
            {
                var Result = lc_SQLiteConnection.Delete(u_CrashAnalytics);
                if (Result == 1)
                {
                    ER.Result = true;
                }
                else
                {
                    ER = ZalvonoException.Get("Chyba pri vymazaní analytických dát do databázy.", 1);
                }

                ER.Result = true;
            }
            catch (Exception ex)
            {
                ER = ZalvonoException.Get("Chyba pri vymazaní analytických dát do databázy. " + ex.Message, 1);
            }

            return ER;
        }
        #endregion
    }
}
