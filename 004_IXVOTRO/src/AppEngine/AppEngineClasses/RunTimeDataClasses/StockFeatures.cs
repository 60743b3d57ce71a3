/*
 * Loads stock, currency, movement document type and branch lists through the app engine's web
 * service client, and converts each service object into the application's own type. Stocks are
 * kept in Stock_List on this instance; the other lists are kept in shared lists under
 * ObjectsOBERON on the engine's configuration. Each load method follows the same path: call the
 * client with a ref result, pass on its failure, reject a null or empty payload, then call a
 * private converter that clears the target list and refills it. Failures come back as
 * ZalvonoException result objects instead of being thrown, and caught exceptions are logged
 * through TrackError. StockSettingsValidation relies on Stock_List, so Common_Stock_List has to
 * succeed first.
 */
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Stock;
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Solletia.OBERON.Shared.Common.Company;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using Xamarin.Forms;


namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Groups the stock-related loading and conversion code used at run time. Implements
    /// IDisposable, but disposal only sets a flag and releases nothing.
    /// </summary>
    public class StockFeatures : BaseFeatures, IDisposable
    {
        /// <summary>
        /// BranchName of the extra entry that From_Ws_BranchList appends after the branches
        /// returned by the service. That entry has no other field set, so code can recognise it by
        /// comparing BranchName with this constant.
        /// </summary>
        public const string CONST_DefaultBranch = "*** Všetky prevádzky ***";

        #region --- KONSTRUKTOR ---

        /// <summary>
        /// Only hands the engine to the base class. Stock_List stays null until Common_Stock_List
        /// succeeds, because z_ConvertStockListData is the only code here that creates it.
        /// </summary>
        public StockFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {

        }

        #endregion


        #region --- ATRIBUTE ---

        /// <summary>
        /// Filled only by z_ConvertStockListData, which clears and refills the same list object on
        /// each load. ValidateStock and GetStockName read it. GetStockName treats a null list as
        /// empty. ValidateStock throws on a null list and turns that into a failed result.
        /// </summary>
        public List<Stock> Stock_List { get; set; }

        /// <summary>
        /// Aktuálne vybratý sklad ku skladu pripísané informácie o tom, či to je ostrý sklad alebo neostrý
        /// </summary>
        public Stock Stock { get { return _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock; } }

        /// <summary>
        /// Like Stock, this reads through to the user settings on every access, so a change to
        /// StockSettings is seen at once. Nothing is cached on this object.
        /// </summary>
        public Branch Branch { get { return _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Branch; } }

        public Solletia.OBERON.Devices.Barcode.Barcode Barcode_Selected { get; set; }
        #endregion

        #region --- METODY ---

        /// <summary>
        /// Checks that the stock name saved in the user settings is present in the loaded
        /// Stock_List. If the settings hold no Stock, reading Name throws a NullReferenceException.
        /// It is caught here and returned as a failed result carrying the exception message, so
        /// callers always get a result object.
        /// </summary>
        public ZalvonoException StockSettingsValidation()
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                l_EchExceptionResult = ValidateStock(_AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Stock.Name);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - ValidateStock error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Looks for the first stock whose name matches u_StockName after both sides are
        /// lowercased, so "Main" matches "MAIN". FirstOrDefault gives null when nothing matches,
        /// IndexOf(null) then gives -1, and the method returns the failure message. A null
        /// u_StockName, a null Stock_List or a stock with a null Name throws, and the catch turns
        /// it into a failed result.
        /// </summary>
        private ZalvonoException ValidateStock(string u_StockName)
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                if (Stock_List.IndexOf(Stock_List.Where(Stock => Stock.Name.ToLower() == u_StockName.ToLower()).FirstOrDefault()) == -1)
                {
                    return l_EchExceptionResult = ZalvonoException.Get($"Sklad '{u_StockName}' sa nenašiel v zozname skladov načítaným z OBERON-u. Je potrebné vybrať nový sklad.", 1, ZalvonoException.enm_ExceptionTypes.Other);
                }

                // This is reached only when the name was found, so success is marked on the
                // default result object.
                l_EchExceptionResult.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - ValidateStock error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Loads every stock from the service into Stock_List. The result object is created before
        /// the call because it is passed by ref for the client to fill. The client may still leave
        /// it null, which the null check below catches. The first failing step decides the returned
        /// result. Stock_List changes only when the converter runs.
        /// </summary>
        public ZalvonoException Common_Stock_List()
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG l_WsStock_ListResult = new OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG();

                //  Načítanie všetkých skladov
                l_EchExceptionResult = _AppEngine.WebServiceClient.Stock_List(ref l_WsStock_ListResult);

                // The client's own result is passed on unchanged, so its message and type reach
                // the caller.
                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }

                if (l_WsStock_ListResult == null)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe, neboli načítané sklady.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }
                
                // This is true only when data exists and has no elements. If data is null, the
                // comparison is null == 0, which is false, so the call goes on to the converter.
                // The converter's null fallback then leaves Stock_List empty and reports success.
                if(l_WsStock_ListResult?.data?.Length == 0)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Nebol načítaný ani jeden sklad.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }


                //  Konvertovanie
                l_EchExceptionResult = z_ConvertStockListData(l_WsStock_ListResult);

                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }


                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - Common_Stock_List error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Requests movement document types from the service and stores them in the shared
        /// MovementDocument_Type_List. Conversion also triggers
        /// ReleaseNoteFeatures.MovementType_Load. Unlike the stock and currency loads, this one
        /// rejects null data and does not reject an empty collection. Empty Items therefore produce
        /// an empty list and a successful result.
        /// </summary>
        public ZalvonoException Shared_MovementDocument_AllTypes()
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                OBERONServiceGen2.MovementDocumentTypesArgs l_WsMovementDocument_TypeArgs = new OBERONServiceGen2.MovementDocumentTypesArgs();

                l_WsMovementDocument_TypeArgs.MovementType = 0;

                // Starts as null because the client assigns the result through the ref parameter.
                // The null check after the call covers the case where it does not.
                OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe l_WsMovementDocument_TypeResult = null;

                l_EchExceptionResult = _AppEngine.WebServiceClient.Stock_MovementDocument_Types(l_WsMovementDocument_TypeArgs, ref l_WsMovementDocument_TypeResult);

                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }

                if (l_WsMovementDocument_TypeResult == null)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }

                // The result wrapper was already checked for null above, so this condition only
                // catches a missing data payload.
                if (l_WsMovementDocument_TypeResult?.data == null)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Neboli načítané žiadne záznamy.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }

                // The converter refills the shared list and then runs MovementType_Load. Any
                // exception there is returned as a failure, even though the list has already been
                // refilled.
                l_EchExceptionResult = z_ConvertMovementDocument_Types(l_WsMovementDocument_TypeResult);

                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }


                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - ReleaseNote_Load error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Finds the first stock in Stock_List whose IDNum equals u_IDNumStock and returns its
        /// name. A missing stock is still reported as success, with an empty name. For example,
        /// with stocks 1 and 2, asking for 3 gives "" and Result true. The same happens when
        /// Stock_List is null. IDNum is held as int, and it is widened to long for the comparison.
        /// </summary>
        public ZalvonoException GetStockName(long u_IDNumStock, out string out_StockName)
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();
            // The out parameter is assigned before the try block, so it is definitely assigned on
            // every exit path, including the catch path. The language requires this.
            out_StockName = string.Empty;

            try
            {

                // The null fallback makes a list that was never loaded behave like an empty list
                // instead of throwing.
                foreach(var stock in Stock_List ?? Enumerable.Empty<Stock>())
                {
                    if(stock.IDNum == u_IDNumStock)
                    {
                        out_StockName = stock.Name;
                        break;
                    }
                }

                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - GetStockName error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Loads the currency list from the service into the shared Currency_List, following the
        /// same steps as Common_Stock_List. A null result wrapper fails. An empty data array fails.
        /// A null data array goes on to the converter and produces an empty list with success.
        /// </summary>
        public ZalvonoException Common_Currency_List()
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL l_WsCurrency_ListResult = new OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL();

                l_EchExceptionResult = _AppEngine.WebServiceClient.Common_Currency_List(ref l_WsCurrency_ListResult);

                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }

                if (l_WsCurrency_ListResult == null)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe, neboli načítané cudzie meny.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }

                // As with stocks, this catches only an existing empty array; null data passes to
                // the converter.
                if (l_WsCurrency_ListResult?.data?.Length == 0)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Nebola načítaná žiadna cudzia mena.", 1, ZalvonoException.enm_ExceptionTypes.Other, null);
                }


                //  Konvertovanie
                l_EchExceptionResult = z_ConvertCurrenyListData(l_WsCurrency_ListResult);

                if (!l_EchExceptionResult.Result)
                {
                    return l_EchExceptionResult;
                }


                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - Common_Currency_List error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }
        #endregion

        #region --- KONVERZIE ---

        /// <summary>
        /// Copies a service document total into the application's DocumentTotal. If the ref target
        /// is null, a new one is built from the app configuration. If the service object is null,
        /// nothing happens and the target may stay null. CurrencyCode comes from the app
        /// configuration and FC_Code from the service object. A null VatRates or VatTotals throws
        /// part way through; the exception is only logged, and the target keeps the fields already
        /// copied.
        /// </summary>
        public void From_WsDocumentTotal(OBERONServiceGen2.DocumentTotal u_WSDocumentPriceValues, ref DocumentTotal urf_DocumentPriceValues)
        {
            try
            {

                if (u_WSDocumentPriceValues is object)
                {
                    // The target is created only when a source exists, so the null-source case
                    // above never allocates a DocumentTotal.
                    if (urf_DocumentPriceValues is null) urf_DocumentPriceValues = new DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);

                    urf_DocumentPriceValues.PriceTotal = u_WSDocumentPriceValues.PriceTotal;
                    urf_DocumentPriceValues.PriceRounding = u_WSDocumentPriceValues.Rounding;
                    urf_DocumentPriceValues.CurrencyCode = _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration.Common.CurrencyCode;

                    urf_DocumentPriceValues._VATRateSettings.RateStandard = u_WSDocumentPriceValues.VatRates.Standard;
                    urf_DocumentPriceValues._VATRateSettings.RateReduced1 = u_WSDocumentPriceValues.VatRates.R1;
                    urf_DocumentPriceValues._VATRateSettings.RateReduced2 = u_WSDocumentPriceValues.VatRates.R2;
                    urf_DocumentPriceValues._VATRateSettings.RateReduced3 = u_WSDocumentPriceValues.VatRates.R3;

                    urf_DocumentPriceValues.PriceVATBaseStandard = u_WSDocumentPriceValues.VatTotals.BaseStandard;
                    urf_DocumentPriceValues.PriceVATBaseReduced1 = u_WSDocumentPriceValues.VatTotals.BaseR1;
                    urf_DocumentPriceValues.PriceVATBaseReduced2 = u_WSDocumentPriceValues.VatTotals.BaseR2;
                    urf_DocumentPriceValues.PriceVATBaseReduced3 = u_WSDocumentPriceValues.VatTotals.BaseR3;
                    urf_DocumentPriceValues.PriceVATBaseZero = u_WSDocumentPriceValues.VatTotals.BaseZero;

                    urf_DocumentPriceValues.PriceVATStandard = u_WSDocumentPriceValues.VatTotals.VatStandard;
                    urf_DocumentPriceValues.PriceVATReduced1 = u_WSDocumentPriceValues.VatTotals.VatR1;
                    urf_DocumentPriceValues.PriceVATReduced2 = u_WSDocumentPriceValues.VatTotals.VatR2;
                    urf_DocumentPriceValues.PriceVATReduced3 = u_WSDocumentPriceValues.VatTotals.VatR3;

                    urf_DocumentPriceValues.FC_Code = u_WSDocumentPriceValues.FCCode;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_WsDocumentTotal: {1}.", getClassName(), ex.Message));
            }
        }
        
        /// <summary>
        /// Builds a new service DocumentTotal from the application's DocumentTotal. Whatever object
        /// the ref held before is replaced, not updated. If the input is null, the ref is left as
        /// it was. CurrencyCode is not mapped back, only FC_Code. An exception here is only logged,
        /// and the ref may then hold a partly filled new object.
        /// </summary>
        public void To_WsDocumentTotal(DocumentTotal u_DocumentTotal, ref OBERONServiceGen2.DocumentTotal urf_WSDocumentTotal)
        {
            try
            {
                if (!(u_DocumentTotal is null))
                {
 
                    urf_WSDocumentTotal = new OBERONServiceGen2.DocumentTotal();
                    // The nested VatTotals and VatRates objects are created before the assignments
                    // below, because those assignments write through them.
                    urf_WSDocumentTotal.VatTotals = new OBERONServiceGen2.DocumentTotal.VatTotalValues();
                    urf_WSDocumentTotal.VatRates = new OBERONServiceGen2.DocumentTotal.VatRateValues();

                    urf_WSDocumentTotal.PriceTotal = u_DocumentTotal.PriceTotal;
                    urf_WSDocumentTotal.Rounding = u_DocumentTotal.PriceRounding;
                    urf_WSDocumentTotal.VatRates.Standard = u_DocumentTotal._VATRateSettings.RateStandard;
                    urf_WSDocumentTotal.VatRates.R1 = u_DocumentTotal._VATRateSettings.RateReduced1;
                    urf_WSDocumentTotal.VatRates.R2= u_DocumentTotal._VATRateSettings.RateReduced2;
                    urf_WSDocumentTotal.VatRates.R3 = u_DocumentTotal._VATRateSettings.RateReduced3;

                    urf_WSDocumentTotal.VatTotals.BaseStandard = u_DocumentTotal.PriceVATBaseStandard;
                    urf_WSDocumentTotal.VatTotals.BaseR1= u_DocumentTotal.PriceVATBaseReduced1;
                    urf_WSDocumentTotal.VatTotals.BaseR2= u_DocumentTotal.PriceVATBaseReduced2;
                    urf_WSDocumentTotal.VatTotals.BaseR3= u_DocumentTotal.PriceVATBaseReduced3;
                    urf_WSDocumentTotal.VatTotals.BaseZero = u_DocumentTotal.PriceVATBaseZero;

                    urf_WSDocumentTotal.VatTotals.VatStandard = u_DocumentTotal.PriceVATStandard;
                    urf_WSDocumentTotal.VatTotals.VatR1 = u_DocumentTotal.PriceVATReduced1;
                    urf_WSDocumentTotal.VatTotals.VatR2 = u_DocumentTotal.PriceVATReduced2;
                    urf_WSDocumentTotal.VatTotals.VatR3 = u_DocumentTotal.PriceVATReduced3;

                    urf_WSDocumentTotal.FCCode = u_DocumentTotal.FC_Code;
                }

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - To_WsDocumentTotal: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Copies name, ID and the credit limit flag onto a Stock the caller supplies. Unlike the
        /// other converters here, it does not create the target, so the caller must pass a non-null
        /// Stock. IDNum is narrowed to int by an explicit cast. Any exception is logged, and the
        /// caller still adds the stock as it is.
        /// </summary>
        private void From_Ws_Stock(OBERONServiceGen2.Stock u_WsStock, ref Stock urf_Stock)
        {
            try
            {
                urf_Stock.Name = u_WsStock.Name;
                urf_Stock.IDNum = (int)u_WsStock.IDNum;
                urf_Stock.CreditLimitCalculate = u_WsStock.CreditLimitCalculate;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_Stock: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Creates the target if it is null, then copies the fields. The three enum fields are cast
        /// numerically. A value with no matching member still casts without error and keeps the raw
        /// number. Exceptions here go to the console instead of TrackError. The caller still adds
        /// the partly filled object to the list.
        /// </summary>
        private void From_Ws_MovementDocument_Type(OBERONServiceGen2.MovementDocumentType u_WsMovementDocument_Type, ref MovementDocument_Type urf_MovementDocument_Type)
        {
            try
            {
                if (urf_MovementDocument_Type is null) urf_MovementDocument_Type = new MovementDocument_Type();

                urf_MovementDocument_Type.Name = u_WsMovementDocument_Type.Name;
                urf_MovementDocument_Type.Notice = u_WsMovementDocument_Type.Notice;
                urf_MovementDocument_Type.Circulation = (MovementDocument_Type.enm_CirculationTypes)u_WsMovementDocument_Type.Circulation;
                urf_MovementDocument_Type.MovementType = (MovementDocument_Type.enm_MovementTypes)u_WsMovementDocument_Type.MovementType;
                urf_MovementDocument_Type.Check_Settled = u_WsMovementDocument_Type.Check_Settled;
                urf_MovementDocument_Type.Check_CreditLimit = u_WsMovementDocument_Type.Check_CreditLimit;
                urf_MovementDocument_Type.Markup_Percentage = u_WsMovementDocument_Type.Markup_Percentage;
                urf_MovementDocument_Type.Price_Type = (MovementDocument_Type.enm_PriceTypes)u_WsMovementDocument_Type.Price_Type;
                urf_MovementDocument_Type.ForeignCurrency = u_WsMovementDocument_Type.ForeignCurrency;
                urf_MovementDocument_Type.DocumentItemsWithoutVAT = u_WsMovementDocument_Type.DocumentItemsWithoutVAT;
                urf_MovementDocument_Type.RequiredCustomsTariffCode = u_WsMovementDocument_Type.RequiredCustomsTariffCode;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Clears the shared movement type list and refills it from data.Items, converting each
        /// entry. It then calls ReleaseNoteFeatures.MovementType_Load, so that call sees the new
        /// list. The null check repeats the caller's check, which keeps this method correct when
        /// called on its own.
        /// </summary>
        private ZalvonoException z_ConvertMovementDocument_Types(OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe u_ResultValueOfMovementDocument_TypeData)
        {
            ZalvonoException l_EchExceptionResult = null; l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                if (u_ResultValueOfMovementDocument_TypeData?.data == null)
                {
                    return l_EchExceptionResult = ZalvonoException.Get("Pri konverzii druhov pohybov sa vyskytol problém. Zdrojový objekt je prázdny.", 1, ZalvonoException.enm_ExceptionTypes.Other);
                }

                if(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List == null)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List = new List<MovementDocument_Type>();
                }

                // The list is cleared instead of replaced, so the same list object is kept. Code
                // holding a reference to it sees the new contents.
                if(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List.Count != 0)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List.Clear();
                }
                
                // Null Items are treated as an empty sequence, which leaves the list empty and the
                // result successful.
                foreach (var p_MovementDocumentType in u_ResultValueOfMovementDocument_TypeData.data.Items ?? Enumerable.Empty<OBERONServiceGen2.MovementDocumentType>())
                {
                    MovementDocument_Type tmp_MovementDocumentType = new MovementDocument_Type(); _AppEngine.RunTimeData.StockFeatures.From_Ws_MovementDocument_Type(p_MovementDocumentType, ref tmp_MovementDocumentType);

                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List.Add(tmp_MovementDocumentType);

                }

                _AppEngine.RunTimeData.ReleaseNoteFeatures.MovementType_Load();

                l_EchExceptionResult.Result = true;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - z_ConvertMovementDocument_Types error: " + ex.Message + ".");
                l_EchExceptionResult = ZalvonoException.Get(ex.Message, 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }

            return l_EchExceptionResult;
        }

        /// <summary>
        /// Rebuilds the shared Currency_List in place from the service data. A null wrapper or null
        /// data produces an empty list and success. If an exception escapes the loop, the list may
        /// be left partly filled. The returned failure message then includes the exception text.
        /// </summary>
        private ZalvonoException z_ConvertCurrenyListData(OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL u_CurrencyListData)
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List == null)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List = new List<cls_ForeignCurrencyInfo>();
                }

                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List.Count != 0)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List.Clear();
                }

                foreach (var p_rs_Currency in u_CurrencyListData?.data ?? Enumerable.Empty<OBERONServiceGen2.CurrencyInfo>())
                {
                    // From_Ws_CurrencyInfo logs its own exceptions and does not rethrow. The new
                    // object is therefore added even if copying failed, for example when a service
                    // entry is null.
                    cls_ForeignCurrencyInfo tmp_Currency = new cls_ForeignCurrencyInfo(); From_Ws_CurrencyInfo(p_rs_Currency, ref tmp_Currency);

                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Currency_List.Add(tmp_Currency);

                }

                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - z_ConvertCurrenyListData error: " + ex.Message + ".");
                return ZalvonoException.Get(string.Format("Chyba pri konverzii cudzích mien '{0}'", ex.Message), 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }
        }


        /// <summary>
        /// Copies name, amount, code and inverse exchange rate onto an existing object. A null
        /// source or target throws, and the exception is only logged. The caller keeps whatever
        /// fields were already set.
        /// </summary>
        private void From_Ws_CurrencyInfo(OBERONServiceGen2.CurrencyInfo u_WsCurrency, ref cls_ForeignCurrencyInfo urf_Currency)
        {
            try
            {
                urf_Currency.Name = u_WsCurrency.Name;
                urf_Currency.Amount = u_WsCurrency.Amount;
                urf_Currency.Code = u_WsCurrency.Code;
                urf_Currency.InverseExchangeRate = u_WsCurrency.InverseExchangeRate;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - From_Ws_CurrencyInfo error: {1}.", getClassName(), ex.Message));
            }
        }


        /// <summary>
        /// Rebuilds Stock_List in place from the service data, creating the list on first use. Null
        /// data produces an empty list and success. On an exception the list may be partly filled,
        /// and the failure message includes the exception text.
        /// </summary>
        private ZalvonoException z_ConvertStockListData(OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG u_StockListData)
        {
            ZalvonoException l_EchExceptionResult = ZalvonoException.GetDefault();

            try
            {
                if (Stock_List == null)
                {
                    Stock_List = new List<Stock>();
                }

                if (Stock_List.Count != 0)
                {
                    Stock_List.Clear();
                }

                foreach (var p_rs_Stock in u_StockListData?.data ?? Enumerable.Empty<OBERONServiceGen2.Stock>())
                {
                    // Each Stock is created here because From_Ws_Stock does not create a missing
                    // target.
                    Stock tmp_Stock = new Stock(); _AppEngine.RunTimeData.StockFeatures.From_Ws_Stock(p_rs_Stock, ref tmp_Stock);

                    Stock_List.Add(tmp_Stock);

                }

                l_EchExceptionResult.Result = true;

                return l_EchExceptionResult;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - z_ConvertStockListData error: " + ex.Message + ".");
                return ZalvonoException.Get(string.Format("Chyba pri konverzii skladu '{0}'", ex.Message), 1, ZalvonoException.enm_ExceptionTypes.Other, null);
            }
        }


        /// <summary>
        /// Rebuilds the shared CompanyBranchList and appends the fixed CONST_DefaultBranch entry
        /// last. With two branches from the service, the list holds three, and the third has only
        /// BranchName set. Nothing is returned. If u_Ws_BranchResult is null, the list has already
        /// been cleared when .data throws. It is then left empty, without the fixed entry, and the
        /// exception is only logged.
        /// </summary>
        internal void From_Ws_BranchList(OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM u_Ws_BranchResult)
        {
            try
            {
                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList == null)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList = new List<Branch>();
                }

                if (_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.Count != 0)
                {
                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.Clear();
                }

                foreach (var Ws_Branch in u_Ws_BranchResult.data ?? Enumerable.Empty<OBERONServiceGen2.CompanyBranch>())
                {
                    // The branch is created here. If the service entry is null, z_From_Ws_Branch
                    // returns early and the blank Branch is still added.
                    Branch c = new Branch(); z_From_Ws_Branch(Ws_Branch, ref c);

                    _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.Add(c);

                }

                /*Fixná prevádzka*/
                Branch fixBranch = new Branch();
                fixBranch.BranchName = CONST_DefaultBranch;
                _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.Add(fixBranch);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - From_Ws_BranchList error: " + ex.Message + ".");
            }
        }

        /// <summary>
        /// Copies name, number, email, phone and the send-documents flag. A null source returns at
        /// once and leaves the target untouched. A null target is replaced with a new Branch first.
        /// Exceptions are logged, not rethrown.
        /// </summary>
        private void z_From_Ws_Branch(OBERONServiceGen2.CompanyBranch u_CompanyBranch, ref Branch urf_CompanyBranch)
        {
            try
            {
                if (u_CompanyBranch == null)
                {
                    return;
                }

                if (urf_CompanyBranch == null)
                {
                    urf_CompanyBranch = new Branch();
                }

                urf_CompanyBranch.BranchName = u_CompanyBranch.BranchName;
                urf_CompanyBranch.Number = u_CompanyBranch.Number;
                urf_CompanyBranch.SendDocuments = u_CompanyBranch.SendDocuments;
                urf_CompanyBranch.Email = u_CompanyBranch.Email;
                urf_CompanyBranch.PhoneNo = u_CompanyBranch.PhoneNo;
                urf_CompanyBranch.SendDocuments = u_CompanyBranch.SendDocuments;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, getClassName() + " - z_From_Ws_Branch error: " + ex.Message + ".");
            }
        }
        #endregion


        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only records that disposal has happened. Later calls change nothing, and the disposing
        /// argument is not used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Standard IDisposable entry point: runs Dispose(true) and then tells the garbage
        /// collector to skip finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion




    }
}
