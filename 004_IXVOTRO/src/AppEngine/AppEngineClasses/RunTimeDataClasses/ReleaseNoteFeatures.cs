/*
 * Loads, creates, saves and stocks out release notes by mapping them between the app's document
 * objects and web-service types, and keeps the loaded list and the selected note as shared state
 * for the rest of the app. ReleaseNotes_Load fills the list from a paged, filtered header query
 * and sorts it locally; ReleaseNote_Load fetches one full note by GUID, enriches its partner and
 * stock cards, and makes it ReleaseNote_Selected. ReleaseNote_New, ReleaseNote_Add and
 * ReleaseNote_Update then work on that selected note, with Add sending the whole note and Update
 * sending the header first and the items second. StockOutAmountUpdate changes one item's
 * stocked-out amount on the server and mirrors the change in the selected note, and the
 * credit-limit checks run on the thread pool before saving or adding items. Conversions from
 * service types log errors and keep going, while conversions to service types rethrow so a save
 * stops.
 */
namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
    using IXVOTRO.Helpers.Sound;
    using IXVOTRO.Resources.Language;
    using IXVOTRO.WebServiceConnector;
    using Solletia.Basic;
    using Solletia.Basic.Exceptions;
    using Solletia.OBERON.Basic.Common.Info;
    using Solletia.OBERON.Shared;
    using Solletia.OBERON.Shared.BusinessPartners;
    using Solletia.OBERON.Shared.Common.Document;
    using Solletia.OBERON.Shared.Stock;
    using Solletia.OBERON.Stock.ReleaseNotes;
    using Solletia.OBERON.Stock.StockCards;
    using Newtonsoft.Json;
    using OBERONServiceGen2;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using ReleaseNote = Solletia.OBERON.Stock.ReleaseNotes.ReleaseNote;
    using ReleaseNoteItem = Solletia.OBERON.Stock.ReleaseNotes.ReleaseNoteItem;
    using DocumentTotal = Solletia.OBERON.Shared.Common.Document.DocumentTotal;
    using DocumentBusinessPartner = Solletia.OBERON.Shared.Common.Document.DocumentBusinessPartner;
    using DocumentShipping = Solletia.OBERON.Shared.Common.Document.DocumentShipping;
    using Address = Solletia.OBERON.Basic.Common.Info.Address;
    using StockCard = Solletia.OBERON.Stock.StockCards.StockCard;
    using BusinessPartnerCreditLimit = Solletia.OBERON.Shared.BusinessPartners.BusinessPartnerCreditLimit;

    /// <summary>
    /// Holds per-session release note state for the engine: the loaded list, the selected note and
    /// item, the picked movement type and currency, and the IsNew flag. Most public methods report
    /// through a ZalvonoException result instead of throwing. They catch their own exceptions, log
    /// them with TrackError and return a failed result that carries the exception message.
    /// </summary>
    public class ReleaseNoteFeatures : BaseFeatures, IDisposable
    {
        private const string CONST_ServerNotResponding = "Server s údajmi nie je v tejto chvíli dostupný.";

        /// <summary>
        /// A sortable local date-time pattern with no fractional seconds and no offset;
        /// ReleaseNotes_Load uses it to write the date cutoff it sends in the filter.
        /// </summary>
        public const string CONST_DateTime_JSON = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Stays -1 until SetItemScrollPosition runs; after that it holds either the index of the
        /// matched item or the item count when nothing matched.
        /// </summary>
        public int ItemScrollPosition { set; get; } = -1;
        /// <summary>
        /// Created empty by z_Initialize, replaced as a whole by ReleaseNotes_Load only after a
        /// successful load and sort, and cleared and nulled by Dispose; the public getter hands out
        /// this same instance.
        /// </summary>
        private ObservableCollection<ReleaseNote> prp_ReleaseNotes;
        public ObservableCollection<ReleaseNote> ReleaseNotes
        {
            get
            {
                return prp_ReleaseNotes;
            }
        }
        public ReleaseNote ReleaseNote_Selected { get; set; }
        public ReleaseNoteItem ReleaseNoteItem_Selected { get; set; }
        /// <summary>
        /// Each read builds a new collection from the configured release-type list, so changes made
        /// to the returned collection never reach the configuration, and loops that read Count and
        /// the indexer copy the list on every access.
        /// </summary>
        public ObservableCollection<MovementDocument_Type> MovementDocument_Type_List
        {
            get
            {
                return new ObservableCollection<MovementDocument_Type>(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_ReleaseType_List);
            }
        }
        
        /// <summary>
        /// MovementType_Load writes this field directly, which restores a saved selection without
        /// going through the setter and saving the settings again.
        /// </summary>
        private MovementDocument_Type prp_MovementDocument_Type_Selected;
        /// <summary>
        /// This represents the selected Type of Release Notes from the MovementDocument_TypeView picker and the DocumentFilterView
        /// </summary>
        public MovementDocument_Type MovementDocument_Type_Selected
        {
            get
            {
                return prp_MovementDocument_Type_Selected;
            }

            set
            {
                // The setter stores the value and then saves its Name as the user's selected
                // movement type. ReleaseNote_New later reads that saved name to preset the type of
                // a new note.
                prp_MovementDocument_Type_Selected = value;
                
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected = value.Name;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
            }
        }
        /// <summary>
        /// Backing field for ForeignCurrency_Selected; only the property setter writes it in this
        /// class, and each write also saves the currency code to the user settings.
        /// </summary>
        private Solletia.OBERON.Shared.Common.Currency.cls_ForeignCurrencyInfo prp_ForeignCurrency_Selected;
        /// <summary>
        /// This represents the selected foreign currency from the ForeignCurrency_ItemSelectView
        /// </summary>
        public Solletia.OBERON.Shared.Common.Currency.cls_ForeignCurrencyInfo ForeignCurrency_Selected
        {
            get
            {
                return prp_ForeignCurrency_Selected;
            }

            set
            {
                prp_ForeignCurrency_Selected = value;

                // The currency code is saved on every set, and a null value throws the same way.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ForeignCurrency_LastTimeSelected = value.Code;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
            }
        }
        /// <summary>
        /// This class only ever sets this to true, in ReleaseNote_New; other code decides when a
        /// note counts as no longer new.
        /// </summary>
        public bool IsNew { set; get; }

        /// <summary>
        /// The constructor for the access to this part of application.
        /// </summary>
        /// <param name="u_AppEngine">The main engine for the data accessing and screen navigation.</param>
        public ReleaseNoteFeatures(AppEngine u_AppEngine) : base(u_AppEngine)
        {
            try
            {
                // z_Initialize catches and logs its own errors, so building this object does not
                // throw even when the list cannot be created.
                z_Initialize();
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - Constructor error: {1}.", getClassName(), Ex.Message));
            }
        }

        /// <summary>
        /// Funkcia na načítanie všetkých výdajok.
        /// <summary>
        public ZalvonoException ReleaseNotes_Load()
        {
            // Builds a paged, filtered list request and sends it to the list service, then turns
            // the returned headers into ReleaseNote objects and sorts them by the user's settings.
            // It publishes them as ReleaseNotes only at the very end. On any failure along the way
            // the method returns early, and the previously loaded list stays as it was.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                LoadSettingsArg objLoadSettings = new LoadSettingsArg();
                // No server-side ordering is requested; Sort_ReleaseNotes orders the page locally
                // after conversion.
                objLoadSettings.Sort = new SortItem[0];

                LoadFilterItem filterNoticeExtra = new LoadFilterItem();
                LoadFilterItem filterDocumentDate = new LoadFilterItem();

                objLoadSettings.Filters = new LoadFilterItem[]
                {
                   filterNoticeExtra,
                   filterDocumentDate
                };
                objLoadSettings.FiltersMergeTypes = LoadSettingsArg.enm_FiltersMergeTypes.And;
                // Only the first page is requested, so at most PageSize notes are ever shown;
                // older notes beyond that limit are not fetched.
                objLoadSettings.PageIndex = 0;

                // The default page size is 50. If the ReleaseNotesLimit setting is not empty it
                // replaces the default: for example, "100" gives a page size of 100, while an
                // empty string keeps 50.
                int intPageSize = 50;

                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesLimit != string.Empty)
                {
                    intPageSize = Convert.ToInt32(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesLimit);
                }

                objLoadSettings.PageSize = intPageSize;
                filterNoticeExtra.BookColumnID = 5;
                filterDocumentDate.BookColumnID = 2;

                //If there is saved in UserSettings its saved Array with selected types, we will use it
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List != null)
                {
                    // A saved type list takes priority: its names are copied in order into the
                    // filter values, so a saved list of two names gives an InList filter with two
                    // values.
                    filterNoticeExtra.Values = new string[_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List.Count];
                    for (int i = 0; i < _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List.Count; i++)
                    {
                        filterNoticeExtra.Values[i] = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List[i];
                    }
                }
                else
                {
                    // With no saved type list, every release type from the configuration is
                    // allowed, because the filter gets the Name of each one.
                    if(MovementDocument_Type_List == null)
                    {
                        // This single fixed type name is used only when no configured list can be
                        // read.
                        filterNoticeExtra.Values = new string[1]{ "V-Hotovosť"};
                    }
                    else
                    {
                        filterNoticeExtra.Values = new string[MovementDocument_Type_List.Count];
                        for (int i = 0; i < MovementDocument_Type_List.Count; i++)
                        {
                            filterNoticeExtra.Values[i] = MovementDocument_Type_List[i].Name;
                        }
                    }   
                }

                // InList makes the server keep notes whose movement type equals any one of the
                // values set above.
                filterNoticeExtra.ConditionType = OBERONServiceGen2.enm_ConditionTypes.InList;

                // The period setting is stored as a resource key and compared by its resolved text
                // in both languages. Either "All" text skips the date cutoff, so the date filter
                // keeps only its column ID and gets no values or condition.
                if (AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_Key) != "Všetky" &&
                    AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_Key) != "All")
                {
                    double days = 1;

                    // days starts at 1 and is changed only when z_ConvertDocumentDate recognises
                    // the period text, so an unknown period text gives a one-day cutoff.
                    ZalvonoException = z_ConvertDocumentDate(ref days);
                    if (!ZalvonoException.Result)
                    {
                        return ZalvonoException;
                    }

                    // The cutoff is local time written without an offset in the
                    // yyyy-MM-ddTHH:mm:ss form. For example, a 10-day period sends "now minus 10
                    // days", and only notes strictly newer than that are returned (IsGreater).
                    filterDocumentDate.Values = new string[] { DateTime.Now.AddDays(days * (-1)).ToString(CONST_DateTime_JSON) };
                    filterDocumentDate.ConditionType = OBERONServiceGen2.enm_ConditionTypes.IsGreater;
                }

                ReleaseNotesListArg objReleaseNotesListArg = new ReleaseNotesListArg()
                {
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    LoadSettings = objLoadSettings,
                    CompanyBranchName = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName
                };

                ResultValueOfReleaseNotesListDataYTwCIcBH objResult = null;

                // The service fills objResult through the ref argument. A failed call returns its
                // own result, and a successful call with no result object or no data is turned
                // into an error with a fixed message.
                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNotes_List(objReleaseNotesListArg, ref objResult);

                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (objResult == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (objResult?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Nenašla sa žiadna výdajka.");
                }

                ObservableCollection<ReleaseNote> ReleaseNotes = new ObservableCollection<ReleaseNote>();
                // The headers are converted into a new local collection, so a failed conversion
                // never leaves a half-filled list in prp_ReleaseNotes.
                ZalvonoException = z_ConvertReleaseNotes(objResult, ref ReleaseNotes);

                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // Sort list
                Sort_ReleaseNotes(ref ReleaseNotes);

                // The loaded list is swapped in only after conversion and sorting both ran, so
                // bound views see the new list in one step.
                prp_ReleaseNotes = ReleaseNotes;
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Load error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
            }
            return ZalvonoException;
        }

        public ZalvonoException ReleaseNote_Load(string u_GUID)
        {
            // Fetches one full note by GUID with items, serial numbers and shipping info, in the
            // home currency because ForeignCurrency is false. The partner copied from the document
            // is then replaced by the full partner record, and the note becomes
            // ReleaseNote_Selected. Finally the stock cards for all its items are loaded and
            // attached. Callers that need the item details should read ReleaseNote_Selected only
            // after a successful result.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                ReleaseNoteGetArg objReleaseNoteArg = new ReleaseNoteGetArg()
                {
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                    RecordGuid = u_GUID,
                    LoadItems = true,
                    LoadSerialNumbers = true,
                    LoadShippingInfo = true,
                    ForeignCurrency = false
                };

                ResultValueOfReleaseNoteYTwCIcBH objResult = null;

                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNote_Get(objReleaseNoteArg, ref objResult);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (objResult == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (objResult?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Nenašla sa žiadna výdajka.");
                }

                // The note is created with the shared configuration objects before the service
                // data is copied into it by z_ConvertReleaseNote.
                ReleaseNote releaseNote = new ReleaseNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                ZalvonoException = z_ConvertReleaseNote(objResult, ref releaseNote);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // A partner IDNum of 0 means the document has no linked partner record, so the
                // partner copied from the document is kept as it is.
                if (releaseNote.Document_BusinessPartner.IDNum != 0)
                {
                    var objBP = new Solletia.OBERON.Shared.BusinessPartners.BusinessPartner();
                    ZalvonoException = _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Find(releaseNote.Document_BusinessPartner.IDNum, ref objBP);

                    if(!ZalvonoException.Result)
                    {
                        // A failed partner lookup does not stop the load: the error is logged with
                        // a fresh Exception, and the result is reset to the default so the steps
                        // below still run. The note then keeps the partner data that came with the
                        // document.
                        _AppEngine.TrackError(new Exception(), TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Load - BusinessPartner_Find error: " + ZalvonoException.Message + ".");
                        ZalvonoException = ZalvonoException.GetDefault();
                    }
                    else
                    {
                        var objBP_Doc = new DocumentBusinessPartner();
                        _AppEngine.RunTimeData.BusinessPartnerFeatures.FromBusinessPartnerToDocumentBusinessPartner(objBP, ref objBP_Doc);
                        if (objBP_Doc != null)
                        {
                            // The branch stored on the document wins over the branch on the
                            // partner record. For example, if the document names the partner's
                            // branch "B2", that branch is kept even though the full partner record
                            // may name another.
                            if (!string.IsNullOrEmpty(releaseNote.Document_BusinessPartner.Branch))
                            {
                                objBP_Doc.Branch = releaseNote.Document_BusinessPartner.Branch;
                            }

                            releaseNote.Document_BusinessPartner = objBP_Doc;
                        }
                    }
                }

                // The note is set as selected before the stock card lookup because the next steps
                // read it back through the engine's ReleaseNoteFeatures instance. If the lookup
                // then fails, the selection has already changed.
                ReleaseNote_Selected = releaseNote;

                // Only items that reference a stock card (IDNum_StockCard above 0) are collected,
                // as strings, because StockCards_Find takes an array of string IDs.
                List<string> lstIDNum_StockCards = new List<string>();
                foreach (var item in _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                {
                    if (item.IDNum_StockCard > 0)
                    {
                        lstIDNum_StockCards.Add(item.IDNum_StockCard.ToString());
                    }
                }

                if (lstIDNum_StockCards.Count > 0)
                {
                    // A single lookup fetches every collected card, scoped to the note's stock
                    // name and partner ID. The found cards are left in the
                    // StockCardsFeatures.StockCards collection for the matching step below.
                    ZalvonoException = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(lstIDNum_StockCards.ToArray(), enm_FindMethod.StockCard_IDNum, _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.StockName, _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.Document_BusinessPartner.IDNum);
                    if (!ZalvonoException.Result)
                    {
                        return ZalvonoException;
                    }
                }

                // Each item gets the first loaded card with the same IDNum; items without a match
                // keep whatever StockCard they already had.
                foreach (ReleaseNoteItem item in ReleaseNote_Selected.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                {
                    foreach (var StockCard in _AppEngine.RunTimeData.StockCardsFeatures.StockCards ?? Enumerable.Empty<StockCard>())
                    {
                        if (item.IDNum_StockCard == StockCard.IDNum)
                        {
                            item.StockCard = StockCard;
                            break;
                        }
                    }
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Load error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }
        }

        public ZalvonoException ReleaseNote_New()
        {
            // Creates a local, unsaved note with defaults from the settings and the logged-in
            // user, marks IsNew, and makes it ReleaseNote_Selected. The service is not called;
            // saving is left to ReleaseNote_Add.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                ReleaseNote objReleaseNote = new ReleaseNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                IsNew = true;
                // The partner starts from default values set up from two empty strings, so a new
                // note has no partner until one is chosen.
                objReleaseNote.Document_BusinessPartner.SetDefaultValues("", "");

                // The movement type is chosen in this order: the last picked type name, then the
                // first entry of the saved type list, and otherwise whatever the ReleaseNote
                // constructor sets.
                if (!string.IsNullOrWhiteSpace(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected))
                {
                    objReleaseNote.MovementDocumentType = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected;
                }
                else if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List != null)
                {
                    objReleaseNote.MovementDocumentType = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List[0];
                }

                // The document number holds a display label until saving; ReleaseNote_Add clears
                // it to null before sending the note to the service.
                objReleaseNote.Document_Number = AppResources.lbl_ReleaseNote_New;
                objReleaseNote.StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name;
                // The branch comes from the user info here, but ReleaseNote_Add may replace the
                // branch that is sent with the stock feature's current branch.
                objReleaseNote.Branch_Name = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Branch;
                objReleaseNote.PersonRegistered = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.DocumentName;
                ReleaseNote_Selected = objReleaseNote;

                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_New error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
            }

            return ZalvonoException;
        }

        public void SetItemScrollPosition(string u_GUID)
        {
            try
            {
                // Finds the first item whose RecordGUID matches. If none matches, FirstOrDefault
                // returns null, IndexOf gives -1, and the position becomes the item count: for
                // example, 5 items and no match give 5, one past the last index.
                int positionIndex = ReleaseNote_Selected.Items.IndexOf((ReleaseNote_Selected.Items.Where(ReleaseNoteItem => ReleaseNoteItem.ItemValues.RecordGUID == u_GUID)).FirstOrDefault());
                this.ItemScrollPosition = (positionIndex == -1) ? ReleaseNote_Selected.Items.Count : positionIndex;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - SetItemScrollPosition error: " + Ex.Message + ".");
            }
        }

        public ZalvonoException ReleaseNote_Add(ReleaseNote u_ReleaseNote, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            // Sends a complete new note (header, partner, totals, items and shipping) to the add
            // service. It builds a success message from the number the service returns, and passes
            // the raw service result back through the ref argument. It returns a failure result,
            // without calling the service, when u_ReleaseNote is null.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                if (u_ReleaseNote == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Objekt výdajky je prázdny.");
                }

                OBERONServiceGen2.ReleaseNote objWS_ReleaseNote = new OBERONServiceGen2.ReleaseNote();
                // This changes the caller's own note: the display label set by ReleaseNote_New
                // does not go out as the document number, so the number later shown in the success
                // message comes from the service result.
                u_ReleaseNote.Document_Number = null;
                // To_WsReleaseNote rethrows conversion errors, so a note that cannot be converted
                // ends in the outer catch and is not sent.
                To_WsReleaseNote(u_ReleaseNote, ref objWS_ReleaseNote);

                #region Kontrola ceny položky, ak je nulová, logneme to do loggeru!
                // Items with a zero price incl. VAT are only reported to analytics as warnings.
                // The whole check sits in an empty catch, so a failure while logging can never
                // stop the save.
                try
                {
                    if(objWS_ReleaseNote != null)
                    {
                        if(objWS_ReleaseNote.Items?.Length > 0)
                        {
                            foreach (var item in objWS_ReleaseNote.Items)
                            {
                                if(item.PriceWithVAT == 0)
                                {
                                    // The warning identifies the note by ReleaseNote_Selected's
                                    // GUID and the user's short name, each falling back to an
                                    // empty string when null.
                                    _AppEngine.TrackAnalytics(TraceEventType.Warning, 2, $"Položka výdajky '{item.Name}' má nastavenú nulovú cenu.", $"{DateTime.Now.ToString()} ReleaseNote_Add - Identifikátor výdajky - {ReleaseNote_Selected.RecordGUID ?? string.Empty}. Používateľ - {_AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName ?? string.Empty}");
                                }
                            }
                        }
                    }
                }
                catch { }
                #endregion

                #region Set "Branch Name"
                try
                {
                    // The branch on the request is replaced only when the stock feature's current
                    // branch is not the default branch constant; otherwise the Branch_Name copied
                    // from the note is sent. A failure here is logged and the save goes on.
                    if(_AppEngine.RunTimeData.StockFeatures.Branch.BranchName != StockFeatures.CONST_DefaultBranch)
                    {
                        objWS_ReleaseNote.BranchName = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName;
                    }

                }
                catch (Exception Ex)
                {
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Add BranchName error: " + Ex.Message + ".");
                }
                #endregion

                ReleaseNoteAddArg objArgument = new ReleaseNoteAddArg { ReleaseNote = objWS_ReleaseNote };

                // The service writes its reply into the caller's ref argument, so the caller can
                // read it even when this method returns a failure for a null reply or missing
                // data.
                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNote_Add(objArgument, ref urf_ResultValueOfRecordBaseInfo);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Chyba pri uložení výdajky.");
                }

                string strMessage = string.Empty;
                // When the service call succeeded with a warning, the warning text is added on a
                // new line after the success label, so the user sees both.
                if (ZalvonoException.IsWarning)
                {
                    strMessage = AppResources.lbl_ReleaseNote_SaveSuccess + Environment.NewLine + ZalvonoException.GetFullMessage();
                }
                else
                {
                    strMessage = AppResources.lbl_ReleaseNote_SaveSuccess;
                }

                // The message is used as a format string and {0} is filled with the returned
                // document number; a null number becomes an empty string.
                string strDocumentNumber = urf_ResultValueOfRecordBaseInfo.data.Value ?? string.Empty;
                ZalvonoException = ZalvonoException.Get(string.Format(strMessage, strDocumentNumber));
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Add error: " + Ex.Message + ".");
                return ZalvonoException = ZalvonoException.Get(Ex.Message);
            }
            return ZalvonoException;
        }

        public ZalvonoException GetReleaseNoteItem_FromSelectedReleaseNote_GUID(string u_RecordItemGUID, out ReleaseNoteItem out_ReleaseNote_Item)
        {
            // Looks up an item of the selected note by its item RecordGUID and returns a clone,
            // not the item itself. The caller owns the clone and must dispose it, as
            // StockOutAmountUpdate does. The method fails when no note is selected or the note's
            // item list is empty.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            out_ReleaseNote_Item = null;
            try
            {
                if (ReleaseNote_Selected == null)
                {
                    ZalvonoException = ZalvonoException.Get("Objekt vybranej výdajky je prázdny.");
                    return ZalvonoException;
                }

                // Only an empty item list is caught here, with a fixed message; a non-empty list
                // goes on to the search below.
                if (ReleaseNote_Selected.Items?.Count == 0)
                {
                    ZalvonoException = ZalvonoException.Get("Vybratá výdajka neobsahuje položky.");
                    return ZalvonoException;
                }

                foreach (ReleaseNoteItem item in ReleaseNote_Selected.Items)
                {
                    if (item.ItemValues.RecordGUID == u_RecordItemGUID)
                    {
                        // The clone is built with the app configuration, and the loop stops at the
                        // first item with a matching GUID.
                        out_ReleaseNote_Item = item.Clone(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        break;
                    }
                }
                // The result is success even when nothing matched; in that case
                // out_ReleaseNote_Item stays null, so callers must check it.
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Update error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }
        }
        /// <summary>
        /// Update total header of Release Note - via Items Batch Update
        /// </summary>
        /// <param name="u_ReleaseNote"></param>
        /// <param name="urf_ResultValueOfRecordBaseInfo"></param>
        /// <returns></returns>
        public ZalvonoException ReleaseNote_Update(ReleaseNote u_ReleaseNote, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            // Saves an existing note in two service calls: the header goes first, then all items
            // in one batch. If the header call fails the items are not sent. Both calls write the
            // same ref result, so on success it holds the batch reply.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                ZalvonoException = ReleaseNoteHeader_Update(u_ReleaseNote, ref urf_ResultValueOfRecordBaseInfo);
                if(!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // Items are sent only after the header was accepted, so a failed header save never
                // leaves new item data on the server.
                ZalvonoException = ReleaseNote_Items_BatchUpdate(u_ReleaseNote, ref urf_ResultValueOfRecordBaseInfo);
                if(!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Update error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }
        }

        /// <summary>
        /// Slúži na vyplnenie niektorých nevyužitých property objektu výdajky, tak aby sa TLS objekt nenapĺňal zbytočnosťami pri odoslaní do služby.
        /// <summary>
        public ZalvonoException Serialize(ReleaseNote u_ReleaseNote)
        {
            // Turns off automatic recalculation on every item and runs a JSON serialization of the
            // note, returning a failed result if serialization throws. The items stay with
            // _AutoCalculate false after the method returns; nothing here turns it back on.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                // Vypnúť fire eventy v položkách objektu.
                foreach (ReleaseNoteItem item in u_ReleaseNote.Items)
                {
                    item.ItemValues._AutoCalculate = false;
                }

                JsonConvert.SerializeObject(u_ReleaseNote);
                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - Serialize error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }
        }

        /// <summary>
        /// Find MovementDocument_Type Item found: MovementDocument_Type_Selected = item      
        /// </summary>
        public void MovementType_Load()
        {
            // Restores the selected movement type from the saved name. It picks the first
            // configured type whose Name equals that name and writes the backing field directly,
            // so the settings are not saved again. When no type matches, the previous selection
            // stays.
            try
            {

                foreach (var movement in MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                {
                    if (movement.Name == _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.MovementTypeName_Selected)
                    {
                        prp_MovementDocument_Type_Selected = movement;
                        break;
                    }
                }

            }

            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - z_Initialize error: " + Ex.Message + ".");
            }

        }


        #region StockOut

        /// <summary>
        /// Za tejto funkcie plní len to, že pri posielaní sa nevytvorí objekt celej výdajky, ale len objekt vyskladnenia pre každú položku. 
        /// <summary>
        public ZalvonoException Stock_ReleaseNote_StockOutAmountUpdate(string ReleaseNoteGUID, ReleaseNoteItem ReleaseNoteItem)
        {
            Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                // Wraps a single item in a stock-out request for one document, so the amount is
                // sent without converting the whole note. The item is identified by its IDNum with
                // its current AmountStockOut.
                ReleaseNoteStockOut objReleaseNoteStockOutArg = new ReleaseNoteStockOut()
                {
                    RecordGuid = ReleaseNoteGUID,
                    StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                };
                objReleaseNoteStockOutArg.Items.Add(new ReleaseNoteStockOutItem()
                {
                    IDNum = ReleaseNoteItem.IDNum,
                    StockOutAmount = ReleaseNoteItem.AmountStockOut,
                });
                // The overload below maps the request to the service argument and makes the call,
                // so both entry points share one service path.
                return Stock_ReleaseNote_StockOutAmountUpdate(objReleaseNoteStockOutArg);
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - Stock_ReleaseNote_StockOutAmountUpdate error: " + Ex.Message + ".");
                return ZalvonoException.Get(Ex.Message);
            }
        }
        public ZalvonoException Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNoteStockOut u_ReleaseNoteStockOutArg)
        {
            // Maps the stock-out request to the service argument and calls the stock-out service.
            // On success it plays a sound and returns a success result with a fixed message.
            ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                ReleaseNoteStockOutAmountUpdateArg objArg_ReleaseNoteStockOutAmountUpdateArg = new ReleaseNoteStockOutAmountUpdateArg();
                // The converter logs its own errors instead of throwing, so a conversion problem
                // shows up only in the service reply.
                To_ReleaseNoteStockOutAmountUpdateArg(u_ReleaseNoteStockOutArg, ref objArg_ReleaseNoteStockOutAmountUpdateArg);

                // The reply object is created beforehand, but the service may replace it through
                // the ref argument, so the null checks below still apply.
                ResultValueOfRecordBaseInfoV1UucvcE objResult = new ResultValueOfRecordBaseInfoV1UucvcE();
                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNote_StockOutAmountUpdate(objArg_ReleaseNoteStockOutAmountUpdateArg, ref objResult);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (objResult == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (objResult?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Chyba pri uložení vyskladnenia.");
                }    

                ZalvonoException = ZalvonoException.Get(string.Format("Vyskladnenie bolo úspešne uložené.", objResult.data.Info), 0);
                // Beeep
                try
                {
                    // The sound plays only after the server accepted the stock-out. A failure to
                    // play it is logged at level 3 and does not change the success result.
                    DependencyService.Get<ISound>().PlayAudioFile("success.wav");
                }
                catch (Exception Ex)
                {
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 3, $"{getClassName()} - PlayAudioFile: {Ex.Message}.");
                }

                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - Stock_ReleaseNote_StockOutAmountUpdate error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }
        }
        #endregion


        #region CreditLimit
        /// <summary>
        /// Checks on a thread-pool thread whether saving the note would exceed the partner's credit
        /// limit, using the live limit from the partner service. It returns a result object instead
        /// of throwing. A failed result with a question text tells the caller to ask the user
        /// whether to go on.
        /// </summary>
        public async Task<ZalvonoException> ReleaseNoteCreditLimitValidate_Async(ReleaseNote u_ReleaseNote)
        {
            Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            // The check runs on a thread-pool thread because BusinessPartner_CreditLimitInfo calls
            // the service. The result is an ZalvonoException rather than a thrown error.
            return await Task.Run(() =>
            {
                ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
                try
                {
                    #region Check for CreditLimit
                    // This is for NOT triggering the event for pop Alert and ask to proceed because of CreditLimit
                    foreach (var item in _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                    {
                        // Only the type whose Name matches the note's movement type is used. If
                        // that type does not check credit, the method returns success at once; if
                        // no configured type matches, the check continues below.
                        if (item.Name == u_ReleaseNote.MovementDocumentType)
                        {
                            if (item.Check_CreditLimit == true)
                            {
                                break;
                            }
                            else
                            {
                                ZalvonoException.Result = true;
                                return ZalvonoException;
                            }
                        }

                    }
                    #endregion

                    // A credit limit of 0 means no limit is set for the partner, and the check
                    // passes without calling the service.
                    if (u_ReleaseNote.Document_BusinessPartner.CreditLimit_Value != 0)
                    {
                        // The limit is looked up by the partner's identification number, so
                        // without that number the method returns a question to the user instead of
                        // calling the service.
                        if (string.IsNullOrEmpty(u_ReleaseNote.Document_BusinessPartner.IdentificationNumber))
                        {
                            ZalvonoException = ZalvonoException.Get("IČO obchodného partnera " + u_ReleaseNote.Document_BusinessPartner.Name + " nie je zadané, nie je možné overiť kredit limit. Pokračovať?", 9170);
                            return ZalvonoException;
                        }

                        var objBusinessPartnerCreditLimit = new BusinessPartnerCreditLimit();
                        // Any failure of the credit-limit service is returned as it came, so the
                        // caller sees the service's message.
                        ZalvonoException = _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_CreditLimitInfo(u_ReleaseNote.Document_BusinessPartner.IdentificationNumber, ref objBusinessPartnerCreditLimit);
                        if (!ZalvonoException.Result)
                        {
                            return ZalvonoException;
                        }

                        // When the limit is not exceeded, the allowed amount is stored on the
                        // partner of the note. The check below and
                        // ReleaseNoteCreditLimitValidateBeforeItemAdd_Async both compare against
                        // this stored value.
                        if (objBusinessPartnerCreditLimit.IsExceeded == false)
                        {
                            u_ReleaseNote.Document_BusinessPartner.CreditLimit_Test_FreeValue = (double)objBusinessPartnerCreditLimit.AllowedValue;
                        }
                        else
                        {
                            // The question shows the configured limit and the sum of unpaid issued
                            // invoices and release notes, both followed by the app's currency
                            // code.
                            ZalvonoException = ZalvonoException.Get(string.Format("Bol prekročený kredit limit vo výške {0} {1}. ", u_ReleaseNote.Document_BusinessPartner.CreditLimit_Value, _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.CurrencyCode) + string.Format("Celková suma neuhradených faktúr a výdajok je vo výške {0} {1}. Chcete pokračovať aj napriek tomu?", (objBusinessPartnerCreditLimit.Turnover_InvoiceIssued_Unpaid + objBusinessPartnerCreditLimit.Turnover_StockReleaseNotes), _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.CurrencyCode));
                            return ZalvonoException;
                        }

                        // Only items that are not yet sent are added up, because items already on
                        // the server belong to the partner's existing turnover. Example: a free
                        // value of 100 and unsent items of 60 and 50 give 110, which is more than
                        // 100, so the check fails.
                        decimal itemsPricesVAT = 0;
                        foreach (ReleaseNoteItem item in u_ReleaseNote.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                        {
                            if (item.SynchroState == ReleaseNoteItem.enm_SynchroState.NotSent)
                            {
                                itemsPricesVAT += item.ItemValues.Price_WithVAT;
                            }
                        }

                        if (itemsPricesVAT > (decimal)u_ReleaseNote.Document_BusinessPartner.CreditLimit_Test_FreeValue)
                        {
                            ZalvonoException = ZalvonoException.Get("Bol prekročený kredit limit.");
                            return ZalvonoException;
                        }
                    }

                    ZalvonoException.Result = true;
                    return ZalvonoException;
                }
                catch (Exception Ex)
                {
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNoteCreditLimitValidate error: " + Ex.Message + ".");
                    ZalvonoException = ZalvonoException.Get(Ex.Message);
                    return ZalvonoException;
                }
            });
        }

        public async Task<ZalvonoException> ReleaseNoteCreditLimitValidateBeforeItemAdd_Async(ReleaseNote u_ReleaseNote, decimal u_ItemPrice)
        {
            // Checks the credit limit before a new item is added, without calling the service. It
            // adds the new price to the unsent items and compares the total with the free value
            // stored by ReleaseNoteCreditLimitValidate_Async. The movement-type check and the
            // zero-limit check work the same way as in that method.
            Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

            return await Task.Run(() =>
            {
                ZalvonoException ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
                try
                {
                    #region Check for CreditLimit
                    // This is for NOT triggering the event for pop Alert and ask to proceed because of CreditLimit
                    foreach (var item in _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.MovementDocument_Type_List ?? Enumerable.Empty<MovementDocument_Type>())
                    {
                        if (item.Name == u_ReleaseNote.MovementDocumentType)
                        {
                            if (item.Check_CreditLimit == true)
                            {
                                break;
                            }
                            else
                            {
                                ZalvonoException.Result = true;
                                return ZalvonoException;
                            }
                        }

                    }
                    #endregion

                    if (u_ReleaseNote.Document_BusinessPartner.CreditLimit_Value != 0)
                    {

                        // The sum starts with the price of the item about to be added. Example: a
                        // new item at 50 and unsent items at 60 give 110; with a stored free value
                        // of 100 the user is asked whether to go on.
                        decimal itemsPricesVAT = u_ItemPrice;
                        foreach (ReleaseNoteItem item in u_ReleaseNote.Items ?? Enumerable.Empty<ReleaseNoteItem>())
                        {
                            if (item.SynchroState == ReleaseNoteItem.enm_SynchroState.NotSent)
                            {
                                itemsPricesVAT += item.ItemValues.Price_WithVAT;
                            }
                        }

                        if (itemsPricesVAT > (decimal)u_ReleaseNote.Document_BusinessPartner.CreditLimit_Test_FreeValue)
                        {
                            // Unlike the save-time check, the second amount in this question is
                            // the total of unsent items including the new one, not the partner's
                            // unpaid turnover.
                            ZalvonoException = ZalvonoException.Get(string.Format("Bol prekročený kredit limit vo výške {0} {1}. ", u_ReleaseNote.Document_BusinessPartner.CreditLimit_Value, _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.CurrencyCode) + string.Format("Celková suma neuhradených faktúr a výdajok je vo výške {0} {1}. Chcete pokračovať aj napriek tomu?", itemsPricesVAT, _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.Common.CurrencyCode));
                            return ZalvonoException;
                        }
                    }

                    ZalvonoException.Result = true;
                    return ZalvonoException;
                }
                catch (Exception Ex)
                {
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNoteCreditLimitValidate error: " + Ex.Message + ".");
                    ZalvonoException = ZalvonoException.Get(Ex.Message);
                    return ZalvonoException;
                }
            });
        }

        #endregion

        #region Search
        public ZalvonoException StockOutAmountUpdate(string u_ReleaseNoteItemGUID, decimal u_AmountStockOut, string u_UnitName, bool u_Increment = false)
        {
            // Sets the stocked-out amount for one item of the selected note. It works on a clone
            // of the item, sends only that item's amount to the service, and then applies the same
            // change to the selected note in memory. Each step that fails returns its result, and
            // the clone is disposed on every path.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            ReleaseNoteItem releaseNoteItem = null;
            try
            {
                // Vyhľadať RecordItemGuid v aktuálnom RecordGUID
                ZalvonoException = _AppEngine.RunTimeData.ReleaseNoteFeatures.GetReleaseNoteItem_FromSelectedReleaseNote_GUID(u_ReleaseNoteItemGUID, out releaseNoteItem);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // Kontrola vyskladnenia
                if (releaseNoteItem.IDNum == 0)
                {
                    ZalvonoException = ZalvonoException.Get("Nie je možné vyskladňovať položku, ktorá ešte nebola odoslaná do OBERON-u.");
                    return ZalvonoException;
                }

                // A repeat request is skipped without a service call. Example: an item of amount 5
                // that is fully stocked out with 5, asked again for 5 without increment, returns
                // success. A request of 0 or one with increment is still sent.
                if (releaseNoteItem.AmountStockOut == releaseNoteItem.ItemValues.Amount_Unit && u_AmountStockOut != 0 && u_Increment == false && releaseNoteItem.AmountStockOut == u_AmountStockOut)
                {
                    ZalvonoException.Result = true;
                    return ZalvonoException;
                }

                // Nastavenie množstva na vyskladnenie 
                ZalvonoException = releaseNoteItem.AmountStockOutSet(u_AmountStockOut, u_UnitName, u_Increment);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // Zavolať service (pre každý dokument zvlášť)
                ZalvonoException = _AppEngine.RunTimeData.ReleaseNoteFeatures.Stock_ReleaseNote_StockOutAmountUpdate(ReleaseNote_Selected.RecordGUID, releaseNoteItem);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                // Set aktuálneho vybraného dokumentu výdajky predaj aby sa nemusel hodit request na celý dokument.
                ZalvonoException = ReleaseNote_Selected.UpdateItemAmountStockOut(u_ReleaseNoteItemGUID, u_AmountStockOut, u_UnitName, u_Increment);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                ZalvonoException.Result = true;
                return ZalvonoException;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 3, $"{getClassName()} - StockOutAmountUpdate: {Ex.Message}.");
                return ZalvonoException;
            }
            finally
            {
                // The clone is disposed on every path, including early returns and exceptions,
                // because GetReleaseNoteItem_FromSelectedReleaseNote_GUID hands ownership to this
                // method.
                if (releaseNoteItem != null)
                {
                    releaseNoteItem.Dispose();
                    releaseNoteItem = null;
                }
            }
        }

        /// <summary>
        /// Searches only the notes already loaded by ReleaseNotes_Load, not the server, and returns
        /// the GUID of the first note whose number matches. The match ignores case because both
        /// sides are lowercased: "ab12" finds "AB12". If nothing matches, out_GUID stays empty and
        /// the result carries a not-found message.
        /// </summary>
        public ZalvonoException ReleaseNoteGet(string u_Number, out string out_GUID)
        {
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            out_GUID = string.Empty;
            try
            {
                foreach (var item in ReleaseNotes ?? Enumerable.Empty<ReleaseNote>())
                {
                    if (u_Number.ToLower() == item.Document_Number.ToLower())
                    {
                        out_GUID = item.RecordGUID;
                        ZalvonoException.Result = true;
                        return ZalvonoException;
                    }

                }
                ZalvonoException = ZalvonoException.Get("Podľa čísla '" + u_Number + "' sa nenašla žiadna načítaná výdajka.");
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 3, $"{getClassName()} - ReleaseNoteGet: {Ex.Message}.");
                ZalvonoException = ZalvonoException.Get("Chyba pri hľadaní výdajky podľa čísla '" + u_Number + "'. " + Ex.Message);
                return ZalvonoException;
            }
            return ZalvonoException;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Reorders the loaded notes by the sort field and direction from the user settings. Both
        /// settings are stored as resource keys and compared by their resolved text in both
        /// languages. An unknown field keeps the order in which the server returned the notes.
        /// </summary>
        private void Sort_ReleaseNotes(ref ObservableCollection<ReleaseNote> urf_ReleaseNotes)
        {
            try
            {
                ObservableCollection<ReleaseNote> ReleaseNotes = new ObservableCollection<ReleaseNote>();
                bool isDescending = false;

                string settingSortingOrder = AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortOrder_Key);

                // Any text other than the two descending texts sorts ascending.
                if (settingSortingOrder == "Zostupne" || settingSortingOrder == "Descending")
                {
                    isDescending = true;
                }

                string settingSortingField = AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesSortBy_Key);
                switch (settingSortingField)
                {
                    case "Date":
                    case "Dátum":
                        if (isDescending)
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderByDescending(i => i.Document_Date));
                        }
                        else
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderBy(i => i.Document_Date));
                        }
                        break;
                    case "Číslo":
                    case "Number":
                        if (isDescending)
                        {
                            // Numbers are sorted as text, not as numbers, so "10" comes before "9"
                            // in ascending order.
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderByDescending(i => i.Document_Number));
                        }
                        else
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderBy(i => i.Document_Number));
                        }
                        break;
                    case "Cena":
                    case "Price":
                        if (isDescending)
                        {
                            // Sorting by price uses the note's total price, which the header
                            // conversion fills from the service's document total.
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderByDescending(i => i.PriceValues.PriceTotal));
                        }
                        else
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderBy(i => i.PriceValues.PriceTotal));
                        }
                        break;
                    case "Business partner":
                    case "Obchodný partner":
                        if (isDescending)
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderByDescending(i => i.Document_BusinessPartner.Name));
                        }
                        else
                        {
                            ReleaseNotes = new ObservableCollection<ReleaseNote>(urf_ReleaseNotes.OrderBy(i => i.Document_BusinessPartner.Name));
                        }
                        break;
                    default:
                        ReleaseNotes = urf_ReleaseNotes;
                        break;
                }

                // The caller's collection is replaced only at the end, so if sorting throws, the
                // unsorted list stays in place and the error is only logged.
                urf_ReleaseNotes = ReleaseNotes;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 3, string.Format("{0} - Sort_ReleaseNotes: {1}.", getClassName(), Ex.Message));
            }
        }
        /// <summary>
        /// Copies a full service note (header fields, totals, partner, items and shipping) into the
        /// app's note. Totals, items and shipping are converted by the related feature classes.
        /// Errors are logged and not rethrown, so after a failure the note can be partly filled
        /// while z_ConvertReleaseNote still reports success.
        /// </summary>
        internal void From_WsReleaseNote(OBERONServiceGen2.ReleaseNote u_WSReleaseNote, ref ReleaseNote urf_ReleaseNote)
        {
            try
            {
                urf_ReleaseNote.IDNum = u_WSReleaseNote.IDNum;
                urf_ReleaseNote.RecordGUID = u_WSReleaseNote.RecordGUID;
                try
                {
                    // The date text is parsed with DateTime.Parse under the device's current
                    // culture; if parsing fails, the current time is used and the error is logged.
                    urf_ReleaseNote.Document_Date = DateTime.Parse(u_WSReleaseNote.DateDocument);
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.Document_Date = DateTime.Now;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - Document date enum retype: {1}.", getClassName(), Ex.Message));
                }
                urf_ReleaseNote.Document_Number = u_WSReleaseNote.Number;
                urf_ReleaseNote.NumberOrder = u_WSReleaseNote.NumberOrder;
                urf_ReleaseNote.Branch_Name = u_WSReleaseNote.BranchName;
                urf_ReleaseNote.MovementDocumentType = u_WSReleaseNote.MovementDocumentType;

                try
                {
                    // If the cast throws, the destination type falls back to None and the error is
                    // logged; the rest of the copy goes on.
                    urf_ReleaseNote.DocumentDestination_Type = (ReleaseNote.enm_DocumentDestination_Type)u_WSReleaseNote.DocumentDestination_Type;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.DocumentDestination_Type = ReleaseNote.enm_DocumentDestination_Type.None;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - DocumentDestination_Type enum retype: {1}.", getClassName(), Ex.Message));
                }
                urf_ReleaseNote.Notice = u_WSReleaseNote.Notice;
                urf_ReleaseNote.Settled = u_WSReleaseNote.Settled;
                urf_ReleaseNote.StockName = u_WSReleaseNote.StockName;
                urf_ReleaseNote.PersonRegistered = u_WSReleaseNote.PersonRegistered;
                urf_ReleaseNote.UserAdd = u_WSReleaseNote.UserAdd;
                try
                {
                    // If the cast throws, the stock-out state falls back to No and the error is
                    // logged, so the note loads without its stock-out marker.
                    urf_ReleaseNote.StockOut = (ReleaseNote.enm_HasAmountStockOut)u_WSReleaseNote.HasAmountStockOut;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.StockOut = ReleaseNote.enm_HasAmountStockOut.No;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - Stockout enum retype: {1}.", getClassName(), Ex.Message));
                }

                DocumentTotal objTotal = new DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures.From_WsDocumentTotal(u_WSReleaseNote.DocumentTotal, ref objTotal);
                urf_ReleaseNote.PriceValues = objTotal;

                DocumentBusinessPartner objBusinessPartner = new DocumentBusinessPartner();
                // The partner is copied by this class's own converter into a new object, which
                // replaces the note's partner even when the service sent none.
                From_WsDocumentBusinessPartner(u_WSReleaseNote.BusinessPartner, ref objBusinessPartner);
                urf_ReleaseNote.Document_BusinessPartner = objBusinessPartner;

                // Items are appended to the note's existing Items collection, and a null item
                // array from the service adds nothing.
                foreach (OBERONServiceGen2.ReleaseNoteItem item in u_WSReleaseNote.Items ?? Enumerable.Empty<OBERONServiceGen2.ReleaseNoteItem>())
                {
                    ReleaseNoteItem objReleaseNoteItem = new ReleaseNoteItem(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                    _AppEngine.RunTimeData.ReleaseNoteItemFeatures.From_WsReleaseNoteItem(item, ref objReleaseNoteItem);
                    urf_ReleaseNote.Items.Add(objReleaseNoteItem);
                }

                Solletia.OBERON.Shared.Common.Document.DocumentShipping objDocumentShipping = new DocumentShipping();
                _AppEngine.RunTimeData.ShippingFeatures.From_WsDocumentShipping(u_WSReleaseNote.ShippingInfo, ref objDocumentShipping);
                urf_ReleaseNote.DocumentShipping = objDocumentShipping;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote: {1}.", getClassName(), Ex.Message));
            }
        }
        /// <summary>
        /// Does the same header mapping as From_WsReleaseNote, but from the lighter list header
        /// type: it copies no items, no shipping info and no UserAdd. ReleaseNotes_Load builds its
        /// list from these. Errors are logged and the partly filled note is kept.
        /// </summary>
        internal void From_WsReleaseNoteHeader(OBERONServiceGen2.ReleaseNoteHeader u_WSReleaseNoteHeader, ref ReleaseNote urf_ReleaseNote)
        {
            try
            {
                urf_ReleaseNote.IDNum = u_WSReleaseNoteHeader.IDNum;
                urf_ReleaseNote.RecordGUID = u_WSReleaseNoteHeader.RecordGUID;
                try
                {
                    urf_ReleaseNote.Document_Date = DateTime.Parse(u_WSReleaseNoteHeader.DateDocument);
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.Document_Date = DateTime.Now;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - Document date enum retype: {1}.", getClassName(), Ex.Message));
                }

                urf_ReleaseNote.NumberOrder = u_WSReleaseNoteHeader.NumberOrder;
                urf_ReleaseNote.Document_Number = u_WSReleaseNoteHeader.Number;
                urf_ReleaseNote.Branch_Name = u_WSReleaseNoteHeader.BranchName;
                urf_ReleaseNote.MovementDocumentType = u_WSReleaseNoteHeader.MovementDocumentType;

                try
                {
                    urf_ReleaseNote.DocumentDestination_Type = (ReleaseNote.enm_DocumentDestination_Type)u_WSReleaseNoteHeader.DocumentDestination_Type;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.DocumentDestination_Type = ReleaseNote.enm_DocumentDestination_Type.None;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - DocumentDestination_Type enum retype: {1}.", getClassName(), Ex.Message));
                }

                urf_ReleaseNote.Notice = u_WSReleaseNoteHeader.Notice;
                urf_ReleaseNote.Settled = u_WSReleaseNoteHeader.Settled;
                urf_ReleaseNote.StockName = u_WSReleaseNoteHeader.StockName;
                urf_ReleaseNote.PersonRegistered = u_WSReleaseNoteHeader.PersonRegistered;

                try
                {
                    urf_ReleaseNote.StockOut = (ReleaseNote.enm_HasAmountStockOut)u_WSReleaseNoteHeader.HasAmountStockOut;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.StockOut = ReleaseNote.enm_HasAmountStockOut.No;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote - Stockout enum retype: {1}.", getClassName(), Ex.Message));
                }

                DocumentTotal objTotal = new DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures.From_WsDocumentTotal(u_WSReleaseNoteHeader.DocumentTotal, ref objTotal);
                urf_ReleaseNote.PriceValues = objTotal;

                DocumentBusinessPartner objBusinessPartner = new DocumentBusinessPartner();
                From_WsDocumentBusinessPartner(u_WSReleaseNoteHeader.BusinessPartner, ref objBusinessPartner);
                urf_ReleaseNote.Document_BusinessPartner = objBusinessPartner;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsReleaseNote: {1}.", getClassName(), Ex.Message));
            }
        }
        internal void From_WsDocumentBusinessPartner(OBERONServiceGen2.DocumentBusinessPartner u_WSDocumentBusinessPartner, ref DocumentBusinessPartner urf_DocumentBusinessPartner)
        {
            // Copies a service partner, including its residence address, into the app's partner
            // and creates the target if it is null. A null source leaves the target unchanged. A
            // missing Address on the source ends in the catch after the simple fields were copied,
            // so the partner is kept without its address.
            try
            {
                if (u_WSDocumentBusinessPartner != null)
                {
                    if (urf_DocumentBusinessPartner == null)
                    {
                        urf_DocumentBusinessPartner = new DocumentBusinessPartner();
                    }

                    urf_DocumentBusinessPartner.IDNum = u_WSDocumentBusinessPartner.IDNum;
                    urf_DocumentBusinessPartner.IdentificationNumber = u_WSDocumentBusinessPartner.IdentificationNumber;
                    urf_DocumentBusinessPartner.IdentificationNumber_Tax = u_WSDocumentBusinessPartner.IdentificationNumberTax;
                    urf_DocumentBusinessPartner.IdentificationNumber_VAT = u_WSDocumentBusinessPartner.IdentificationNumberVat;
                    urf_DocumentBusinessPartner.Name = u_WSDocumentBusinessPartner.Name;
                    urf_DocumentBusinessPartner.Email = u_WSDocumentBusinessPartner.Email;
                    urf_DocumentBusinessPartner.Phone_Number = u_WSDocumentBusinessPartner.PhoneNumber;
                    urf_DocumentBusinessPartner.Person = u_WSDocumentBusinessPartner.Person;
                    urf_DocumentBusinessPartner.Branch = u_WSDocumentBusinessPartner.BranchName;
                    // The residence address is always replaced by a new object, so address fields
                    // not copied here start empty instead of keeping earlier values.
                    urf_DocumentBusinessPartner.Address_Residence = new Address();
                    urf_DocumentBusinessPartner.Address_Residence.PostalCode = u_WSDocumentBusinessPartner.Address.Postal_Code;
                    urf_DocumentBusinessPartner.Address_Residence.Street = u_WSDocumentBusinessPartner.Address.Street;
                    urf_DocumentBusinessPartner.Address_Residence.City = u_WSDocumentBusinessPartner.Address.City;
                }
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - From_WsDocumentBusinessPartner: {1}.", getClassName(), Ex.Message));
            }
        }
        internal void To_WsReleaseNote(ReleaseNote u_ReleaseNote, ref OBERONServiceGen2.ReleaseNote urf_ReleaseNote)
        {
            // Builds the full service note used by ReleaseNote_Add: header, totals, partner, all
            // items and shipping. Unlike the From_Ws converters it rethrows after logging, so a
            // conversion error stops the save instead of sending a partial note.
            try
            {
                urf_ReleaseNote.IDNum = u_ReleaseNote.IDNum;
                urf_ReleaseNote.RecordGUID = u_ReleaseNote.RecordGUID;
                try
                {
                    // The date is formatted by the library's SOAP date converter. If that fails,
                    // DateTime.Now.ToString() is sent instead, which uses the device culture's
                    // format, and the error is logged.
                    urf_ReleaseNote.DateDocument = Solletia.Basic.DateAndTime.Convert_DateTime_ToSOAP(u_ReleaseNote.Document_Date);
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.DateDocument = DateTime.Now.ToString();
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNote - Document date retype: {1}.", getClassName(), Ex.Message));
                }

                urf_ReleaseNote.NumberOrder = u_ReleaseNote.NumberOrder;
                urf_ReleaseNote.Number = u_ReleaseNote.Document_Number;
                urf_ReleaseNote.BranchName = u_ReleaseNote.Branch_Name;
                urf_ReleaseNote.MovementDocumentType = u_ReleaseNote.MovementDocumentType;

                try
                {
                    urf_ReleaseNote.DocumentDestination_Type = (byte)u_ReleaseNote.DocumentDestination_Type;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNote.DocumentDestination_Type = (byte)ReleaseNote.enm_DocumentDestination_Type.None;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNote - DocumentDestination_Type retype: {1}.", getClassName(), Ex.Message));
                }

                urf_ReleaseNote.Notice = u_ReleaseNote.Notice;
                urf_ReleaseNote.Settled = u_ReleaseNote.Settled;
                urf_ReleaseNote.StockName = u_ReleaseNote.StockName;
                urf_ReleaseNote.PersonRegistered = u_ReleaseNote.PersonRegistered;

                // Vždy aktualizuj niekoho, kto edituje.
                urf_ReleaseNote.UserLastUpdate = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName;
                // For a new note, the adding user is set to the current user's short name; the
                // header update path below sends the note's stored UserAdd instead.
                urf_ReleaseNote.UserAdd = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration?.UserInfo?.ShortName;

                OBERONServiceGen2.DocumentTotal objTotal = new OBERONServiceGen2.DocumentTotal();
                _AppEngine.RunTimeData.StockFeatures.To_WsDocumentTotal(u_ReleaseNote.PriceValues, ref objTotal);
                urf_ReleaseNote.DocumentTotal = objTotal;

                OBERONServiceGen2.DocumentBusinessPartner objBusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures.To_WsDocumentBusinessPartner(u_ReleaseNote.Document_BusinessPartner, ref objBusinessPartner);
                urf_ReleaseNote.BusinessPartner = objBusinessPartner;

                // The array is created with one slot per item, and ReleaseNoteItemFeatures fills
                // it.
                OBERONServiceGen2.ReleaseNoteItem[] objReleaseNoteItems = new OBERONServiceGen2.ReleaseNoteItem[u_ReleaseNote.Items.Count];
                _AppEngine.RunTimeData.ReleaseNoteItemFeatures.To_WsReleaseNote_Items(u_ReleaseNote.Items, ref objReleaseNoteItems);
                urf_ReleaseNote.Items = objReleaseNoteItems;


                OBERONServiceGen2.DocumentShipping objDocumentShipping = new OBERONServiceGen2.DocumentShipping();
                _AppEngine.RunTimeData.ShippingFeatures.To_Ws_DocumentShipping(u_ReleaseNote.DocumentShipping, ref objDocumentShipping);
                urf_ReleaseNote.ShippingInfo = objDocumentShipping;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNote: {1}.", getClassName(), Ex.Message));
                throw;
            }
        }
        internal void To_WsReleaseNoteHeader(ReleaseNote u_ReleaseNote, ref OBERONServiceGen2.ReleaseNoteHeader urf_ReleaseNoteHeader)
        {
            // Builds the header-only service object for ReleaseNoteHeader_Update, with totals,
            // partner and shipping but no items, because items go separately through the batch
            // update. Conversion errors are logged and rethrown, so the header is not sent.
            try
            {
                urf_ReleaseNoteHeader.IDNum = u_ReleaseNote.IDNum;
                urf_ReleaseNoteHeader.RecordGUID = u_ReleaseNote.RecordGUID;
                try
                {
                    urf_ReleaseNoteHeader.DateDocument = Solletia.Basic.DateAndTime.Convert_DateTime_ToSOAP(u_ReleaseNote.Document_Date);
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNoteHeader.DateDocument = DateTime.Now.ToString();
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNoteHeader - Document date retype: {1}.", getClassName(), Ex.Message));
                }
                urf_ReleaseNoteHeader.NumberOrder = u_ReleaseNote.NumberOrder;
                urf_ReleaseNoteHeader.Number = u_ReleaseNote.Document_Number;
                urf_ReleaseNoteHeader.BranchName = u_ReleaseNote.Branch_Name;
                urf_ReleaseNoteHeader.MovementDocumentType = u_ReleaseNote.MovementDocumentType;

                try
                {
                    urf_ReleaseNoteHeader.DocumentDestination_Type = (byte)u_ReleaseNote.DocumentDestination_Type;
                }
                catch (Exception Ex)
                {
                    urf_ReleaseNoteHeader.DocumentDestination_Type = (byte)ReleaseNote.enm_DocumentDestination_Type.None;
                    _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNoteHeader - DocumentDestination_Type retype: {1}.", getClassName(), Ex.Message));
                }

                urf_ReleaseNoteHeader.Notice = u_ReleaseNote.Notice;
                urf_ReleaseNoteHeader.Settled = u_ReleaseNote.Settled;
                urf_ReleaseNoteHeader.StockName = u_ReleaseNote.StockName;
                urf_ReleaseNoteHeader.PersonRegistered = u_ReleaseNote.PersonRegistered;

                // Vždy aktualizuj niekoho, kto edituje.
                urf_ReleaseNoteHeader.UserLastUpdate = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName;
                // The original adding user is kept from the note, while UserLastUpdate above
                // always names the current user.
                urf_ReleaseNoteHeader.UserAdd = u_ReleaseNote.UserAdd;

                OBERONServiceGen2.DocumentTotal objTotal = new OBERONServiceGen2.DocumentTotal();
                _AppEngine.RunTimeData.StockFeatures.To_WsDocumentTotal(u_ReleaseNote.PriceValues, ref objTotal);
                urf_ReleaseNoteHeader.DocumentTotal = objTotal;

                OBERONServiceGen2.DocumentBusinessPartner objBusinessPartner = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures.To_WsDocumentBusinessPartner(u_ReleaseNote.Document_BusinessPartner, ref objBusinessPartner);
                urf_ReleaseNoteHeader.BusinessPartner = objBusinessPartner;

                OBERONServiceGen2.DocumentShipping objDocumentShipping = new OBERONServiceGen2.DocumentShipping();
                _AppEngine.RunTimeData.ShippingFeatures.To_Ws_DocumentShipping(u_ReleaseNote.DocumentShipping, ref objDocumentShipping);
                urf_ReleaseNoteHeader.ShippingInfo = objDocumentShipping;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_WsReleaseNoteHeader: {1}.", getClassName(), Ex.Message));
                throw;
            }
        }
        private void To_ReleaseNoteStockOutAmountUpdateArg(ReleaseNoteStockOut u_ReleaseNoteStockOut, ref ReleaseNoteStockOutAmountUpdateArg urf_ReleaseNoteStockOutAmountUpdateArg)
        {
            // Copies a stock-out request into the service argument item by item, keeping the order
            // and the IDNum and amount of each item. It creates the argument if the caller passed
            // null. Errors are logged and not rethrown, so the service can receive an argument
            // that was only partly filled.
            try
            {
                if (urf_ReleaseNoteStockOutAmountUpdateArg == null)
                {
                    urf_ReleaseNoteStockOutAmountUpdateArg = new ReleaseNoteStockOutAmountUpdateArg();
                }

                urf_ReleaseNoteStockOutAmountUpdateArg.RecordGuid = u_ReleaseNoteStockOut.RecordGuid;
                urf_ReleaseNoteStockOutAmountUpdateArg.StockName = u_ReleaseNoteStockOut.StockName;

                urf_ReleaseNoteStockOutAmountUpdateArg.Items = new ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem[u_ReleaseNoteStockOut.Items.Count()];
                for (int i = 0; i < u_ReleaseNoteStockOut.Items.Count(); i++)
                {
                    ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem objStockOutAmountItem = new ReleaseNoteStockOutAmountUpdateArg.StockOutAmountItem();
                    objStockOutAmountItem.IDNum = u_ReleaseNoteStockOut.Items[i].IDNum;
                    objStockOutAmountItem.StockOutAmount = u_ReleaseNoteStockOut.Items[i].StockOutAmount;
                    urf_ReleaseNoteStockOutAmountUpdateArg.Items[i] = objStockOutAmountItem;
                }
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 1, string.Format("{0} - To_ReleaseNoteStockOutAmountUpdateArg: {1}.", getClassName(), Ex.Message));
            }
        }
        private ZalvonoException ReleaseNoteHeader_Update(ReleaseNote u_ReleaseNote, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            // Sends only the header to the update service and returns a success result that names
            // the document number from the reply. A null reply or missing data becomes a failure
            // with a fixed message. ReleaseNote_Update calls this first and sends the items only
            // when it succeeds.
            Solletia.Basic.Exceptions.ZalvonoException ZalvonoException = null;
            ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                OBERONServiceGen2.ReleaseNoteHeader objWS_ReleaseNote = new OBERONServiceGen2.ReleaseNoteHeader();
                To_WsReleaseNoteHeader(u_ReleaseNote, ref objWS_ReleaseNote);

                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNote_Update(objWS_ReleaseNote, ref urf_ResultValueOfRecordBaseInfo);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Chyba pri uložení výdajky.");
                }

                ZalvonoException = ZalvonoException.Get(string.Format("Výdajka s číslom '{0}' bola úspešne odoslaná a uložená.", urf_ResultValueOfRecordBaseInfo.data.Value), 0);
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNoteHeader_Update error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }

            return ZalvonoException;
        }
        private ZalvonoException ReleaseNote_Items_BatchUpdate(ReleaseNote u_ReleaseNote, ref ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            // Sends all items of the note in one batch call, identified by the note's GUID and
            // stock name. The service receives the full current item list, not only changed items.
            // Replies are checked the same way as in the header update, and this reply overwrites
            // the header reply in the shared ref argument.
            Solletia.Basic.Exceptions.ZalvonoException ZalvonoException = null;
            ZalvonoException = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
            try
            {
                var objWS_ReleaseNoteItems = new OBERONServiceGen2.ReleaseNoteItem[u_ReleaseNote.Items.Count];
                _AppEngine.RunTimeData.ReleaseNoteItemFeatures.To_WsReleaseNote_Items(u_ReleaseNote.Items, ref objWS_ReleaseNoteItems);

                var objItemsBatchUpdateArg = new OBERONServiceGen2.ReleaseNoteItemsBatchUpdateArg
                {
                    RecordGuid = u_ReleaseNote.RecordGUID,
                    StockName = u_ReleaseNote.StockName,
                    Items = objWS_ReleaseNoteItems
                };

                ZalvonoException = _AppEngine.WebServiceClient.Stock_ReleaseNote_Items_BatchUpdate(objItemsBatchUpdateArg, ref urf_ResultValueOfRecordBaseInfo);
                if (!ZalvonoException.Result)
                {
                    return ZalvonoException;
                }

                if (urf_ResultValueOfRecordBaseInfo == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                }

                if (urf_ResultValueOfRecordBaseInfo?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Chyba pri uložení výdajky.");
                }

                ZalvonoException = ZalvonoException.Get(string.Format("Výdajka s číslom '{0}' bola úspešne odoslaná a uložená.", urf_ResultValueOfRecordBaseInfo.data.Value), 0);
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - ReleaseNote_Items_BatchUpdate error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
                return ZalvonoException;
            }

            return ZalvonoException;
        }
        private ZalvonoException z_ConvertReleaseNotes(ResultValueOfReleaseNotesListDataYTwCIcBH u_ResultValueOfReleaseNotes, ref ObservableCollection<ReleaseNote> urf_ReleaseNotes)
        {
            // Turns the list reply into app notes. It fails when the reply has no data, and
            // otherwise clears the target collection before adding one note per header. A null
            // header array gives an empty, successful list.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                if (u_ResultValueOfReleaseNotes?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri konverzii výdajok sa vyskytol problém. Zdrojový objekt je prázdny.");
                }

                // Clearing first makes the target hold exactly the headers of this reply, even
                // when a filled collection is passed in.
                if (urf_ReleaseNotes.Count != 0)
                {
                    urf_ReleaseNotes.Clear();
                }

                IEnumerable<OBERONServiceGen2.ReleaseNoteHeader> objReleaseNotes = u_ResultValueOfReleaseNotes.data.Items;

                foreach (OBERONServiceGen2.ReleaseNoteHeader item in objReleaseNotes ?? Enumerable.Empty<OBERONServiceGen2.ReleaseNoteHeader>())
                {
                    var releaseNote = new ReleaseNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);
                    From_WsReleaseNoteHeader(item, ref releaseNote);
                    urf_ReleaseNotes.Add(releaseNote);
                }
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertReleaseNotes error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
            }

            return ZalvonoException;
        }
        private ZalvonoException z_ConvertReleaseNote(OBERONServiceGen2.ResultValueOfReleaseNoteYTwCIcBH u_ResultValueOfReleaseNoteN, ref ReleaseNote urf_ReleaseNote)
        {
            // Checks that the reply has data, creates the target note if the caller passed null,
            // and fills it with From_WsReleaseNote. Because that converter only logs its errors,
            // the result here reflects the null check alone.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                if (u_ResultValueOfReleaseNoteN?.data == null)
                {
                    return ZalvonoException = ZalvonoException.Get("Pri konverzii výdajky sa vyskytol problém. Zdrojový objekt je prázdny.");
                }

                if (urf_ReleaseNote == null)
                {
                    urf_ReleaseNote = new ReleaseNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);
                }

                From_WsReleaseNote(u_ResultValueOfReleaseNoteN.data, ref urf_ReleaseNote);
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertReleaseNote error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
            }
            return ZalvonoException;
        }
        private ZalvonoException z_ConvertDocumentDate(ref double urf_DocumentDate)
        {
            // Maps the period setting text, in either language, to a number of days: 1, 10, 32 or
            // 365. An unrecognised text leaves the caller's value unchanged, so ReleaseNotes_Load
            // then keeps its starting value of 1.
            ZalvonoException ZalvonoException = ZalvonoException.GetDefault();
            try
            {
                switch (AppResources.ResourceManager.GetString(_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesPeriod_Key))
                {
                    case "1 deň":
                    case "1 day":
                        urf_DocumentDate = 1;
                        break;
                    case "10 dní":
                    case "10 days":
                        urf_DocumentDate = 10;
                        break;
                    case "1 month":
                    case "1 mesiac": //Vezmeme ich o dni viac, koli pre 2 post filtre, ktoré fungujú ako GreaterOrEqualto a > .
                        // For example, "1 month" gives 32, so ReleaseNotes_Load asks for notes
                        // newer than the current time minus 32 days.
                        urf_DocumentDate = 32;
                        break;
                    case "1 rok":
                    case "1 year":
                        urf_DocumentDate = 365;
                        break;
                }
                ZalvonoException.Result = true;
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - z_ConvertDocumentDate error: " + Ex.Message + ".");
                ZalvonoException = ZalvonoException.Get(Ex.Message);
            }

            return ZalvonoException;
        }
        
        #endregion

        #region Pomocné funkcie
        /// <summary>
        /// Nastaví jednotlivé premenné triedy na pôvodné hodnoty.
        /// <summary>
        private void z_Initialize()
        {
            try
            {
                // The list starts empty so ReleaseNotes is never null before the first load; only
                // Dispose sets it back to null.
                prp_ReleaseNotes = new ObservableCollection<ReleaseNote>();
            }
            catch (Exception Ex)
            {
                _AppEngine.TrackError(Ex, TraceEventType.Error, 2, getClassName() + " - z_Initialize error: " + Ex.Message + ".");
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Makes sure that repeated Dispose calls release the state only once.
        /// </summary>
        private bool disposedValue = false;
        /// <summary>
        /// When disposing, clears the loaded list and disposes the selected note and the selected
        /// item, setting each to null. Errors during cleanup are swallowed so that Dispose never
        /// throws. The flag is set even when disposing is false, in which case nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        if (prp_ReleaseNotes != null)
                        {
                            prp_ReleaseNotes.Clear();
                            prp_ReleaseNotes = null;
                        }
                        if (ReleaseNote_Selected != null)
                        {
                            ReleaseNote_Selected.Dispose();
                            ReleaseNote_Selected = null;
                        }
                        if (ReleaseNoteItem_Selected != null)
                        {
                            ReleaseNoteItem_Selected.Dispose();
                            ReleaseNoteItem_Selected = null;
                        }
                    }
                    catch (Exception) { }
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // Releases the state through Dispose(true) and then tells the garbage collector not to
            // run a finalizer for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
