/*
 * Keeps the receive notes of the current stock and moves them to and from the web service. It
 * loads a filtered, paged and locally sorted list of note headers, or one full note with its
 * items, business partner and stock cards. It also creates a blank note, saves new notes, updates
 * the header and then all items, and posts stocked-in amounts. ReceiveNotes holds the last loaded
 * list, and ReceiveNote_Selected holds the note that ReceiveNote_Load or ReceiveNote_New set last;
 * the item lookup, stock-in and scroll methods read that note, so one of those two must run first.
 * Public operations do not throw: they log through TrackError and return a ZalvonoException whose
 * Result flag says whether the step succeeded. The conversion methods map between the service
 * types and the app types in both directions; some rethrow errors and others only log them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
using IXVOTRO.Helpers.Sound;
using IXVOTRO.Resources.Language;
using Solletia.Basic;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Basic.Common.Info;
using Solletia.OBERON.Shared.BusinessPartners;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Newtonsoft.Json;
using Xamarin.Forms;
using WS = OBERONServiceGen2;
using WS_ReceiveNoteHeader = OBERONServiceGen2.ReceiveNoteHeader;
using WS_LoadFilterItem = OBERONServiceGen2.LoadFilterItem;
using WS_LoadSettingsArg = OBERONServiceGen2.LoadSettingsArg;
using WS_ReceiveNote = OBERONServiceGen2.ReceiveNote;
using WS_ReceiveNoteItem = OBERONServiceGen2.ReceiveNoteItem;
#pragma warning disable CS8618
namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
    /// <summary>
    /// Receive note features.
    /// </summary>
    public partial class ReceiveNoteFeatures : BaseFeatures, IDisposable
    {
        private const string CONST_ServerNotResponding
        = "Server s údajmi nie je v tejto chvíli dostupný.";

        /// <summary>
        /// Date format for the time-period filter value sent to the list service: no fractional
        /// seconds and no time zone. ReceiveNotes_Load fills it from local DateTime.Now.
        /// </summary>
        public const string CONST_DateTime_JSON = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Receive notes collection.
        /// </summary>
        private ObservableCollection<ReceiveNote> prp_ReceiveNotes;
        /// <summary>
        /// Read-only view of the last loaded list. ReceiveNotes_Load assigns a new collection
        /// instead of changing this one, so code that kept the old reference keeps seeing the old
        /// notes. ReceiveNoteGet searches whatever this returns.
        /// </summary>
        public ObservableCollection<ReceiveNote> ReceiveNotes
        {
            get { return prp_ReceiveNotes; }
        }
        /// <summary>
        /// Selected receive note.
        /// </summary>
        public ReceiveNote ReceiveNote_Selected { get; set; }
        /// <summary>
        /// Selected receive note item.
        /// </summary>
        public ReceiveNoteItem ReceiveNoteItem_Selected { get; set; }

        /// <summary>
        /// Builds a new ObservableCollection from the configured receive movement types on every
        /// read. Adding to the result does not change the configuration. Loops that index it call
        /// the getter again on each pass. A null configured list makes the ObservableCollection
        /// constructor throw ArgumentNullException.
        /// </summary>
        public ObservableCollection<MovementDocument_Type> MovementDocument_Type_List
        {
            get
            {
                return new ObservableCollection<MovementDocument_Type>
                                                        (this._AppEngine.AppConfigurationIXVOTRO
                                                        .ObjectsOBERON.MovementDocument_ReceiveType_List);
            }
        }

        private MovementDocument_Type prp_MovementDocument_Type_Selected;
        /// <summary>
        /// Setting this writes the type's Name into user settings and saves them at once. The field
        /// is assigned before Name is read, so a null value is stored in the field and the throw
        /// that follows leaves the saved settings unchanged.
        /// </summary>
        public MovementDocument_Type MovementDocument_Type_Selected
        {
            get { return prp_MovementDocument_Type_Selected; }
            set
            {
                prp_MovementDocument_Type_Selected = value;
                _AppEngine.AppConfigurationIXVOTRO
                          .UserSettings.ReceiveNoteSettings
                          .MovementTypeName_LastTimeSelected = value.Name;
                _AppEngine.AppConfigurationIXVOTRO
                          .UserSettings.ReceiveNoteSettings.Save();
            }
        }

        /// <summary>
        /// Setting this saves the currency code at once. As with the movement type, a null value
        /// throws when its Code is read.
        /// </summary>
        private cls_ForeignCurrencyInfo prp_ForeignCurrency_Selected;
        public cls_ForeignCurrencyInfo ForeignCurrency_Selected
        {
            get { return prp_ForeignCurrency_Selected; }
            set
            {
                // The field is assigned first, so after a null value is set and Code throws, the
                // getter returns null while the saved currency code keeps its earlier value.
                prp_ForeignCurrency_Selected = value;
                _AppEngine.AppConfigurationIXVOTRO
                          .UserSettings.ReceiveNoteSettings
                          .ForeignCurrency_LastTimeSelected = value.Code;
                _AppEngine.AppConfigurationIXVOTRO
                          .UserSettings.ReceiveNoteSettings.Save();
            }
        }

        /// <summary>
        /// ReceiveNote_New sets this to true. ReceiveNote_Load does not change it, so after a load
        /// it keeps whatever value it had before.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// -1 until SetItemScrollPosition has run. After that it holds either the index of the
        /// matching item or the item count.
        /// </summary>
        public int ItemScrollPosition { get; set; } = -1;

        #region Constructors
        /// <summary>
        /// Receive note features constructor.
        /// </summary>
        /// <param name="u_AppEngine">Application engine.</param>
        public ReceiveNoteFeatures(AppEngine u_AppEngine)
                                   : base(u_AppEngine)
        {
            // A failure here is only logged, so the object is still built. ReceiveNotes may then
            // be null until a list load succeeds.
            try
            { z_Initialize(); } // z_Initialize
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                          $"{this.getClassName()} - Constructor error: {ex.Message}.");
            } // catch Exception
        }
        #endregion Constructors
        #region ReceiveNotes_Get
        /// <summary>
        /// Reads list of received notes from WS.
        /// </summary>
        /// <returns></returns>
        public ZalvonoException ReceiveNotes_Load()
        {
            // This default result is marked successful only at the end. Each early return hands
            // back the failing step's own result.
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                // Builds the paging and filter request for the list call. The sort array is empty,
                // so the service returns the page unsorted and Sort_ReceiveNotes orders it on the
                // device.
                OBERONServiceGen2.LoadSettingsArg loadSetttingArg
                                      = new OBERONServiceGen2.LoadSettingsArg();
                loadSetttingArg.Sort
                            = new OBERONServiceGen2.SortItem[0];
                WS_LoadFilterItem filterMovementsTypes
                                  = new WS_LoadFilterItem();
                WS_LoadFilterItem filterTimePeriod
                                  = new WS_LoadFilterItem();
                // Both filters go into the array even when the time filter ends up with no values
                // and no condition, which happens when the period setting means all notes.
                loadSetttingArg.Filters
                            = new OBERONServiceGen2.LoadFilterItem[]
                            { filterMovementsTypes, filterTimePeriod };
                // And-merge: a note must pass the movement-type filter and, when it is set, the
                // date filter.
                loadSetttingArg.FiltersMergeTypes
                                = OBERONServiceGen2.LoadSettingsArg
                                .enm_FiltersMergeTypes.And;
                // Only page 0 is requested, so the list never holds more notes than PageSize.
                loadSetttingArg.PageIndex = 0;
                // Default page size when the user has set no limit.
                int numberOfReceivedNotes
                    = 50;
                // A non-numeric limit makes Convert.ToInt32 throw FormatException, which the catch
                // below returns as a failed load. A null limit passes this test, and
                // Convert.ToInt32 turns a null string into 0, so the page size becomes 0.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings
                              .ReceiveNoteSettings.ReceiveNotesLimit
                              != string.Empty)
                {
                    numberOfReceivedNotes
                        = Convert.ToInt32(_AppEngine.AppConfigurationIXVOTRO.UserSettings
                                  .ReceiveNoteSettings.ReceiveNotesLimit);
                }
                loadSetttingArg.PageSize = numberOfReceivedNotes;

                filterMovementsTypes.BookColumnID = 5; // MovementDocument.Doc_Type
                filterTimePeriod.BookColumnID = 2; // Document.Doc_Date

                // The user's own list of movement types, when set, decides which types are
                // requested. Otherwise every configured receive type is requested.
                if (_AppEngine.AppConfigurationIXVOTRO
                              .UserSettings.ReceiveNoteSettings
                              .ReceiveNoteMovementType_List != null)
                {
                    filterMovementsTypes.Values
                        = new string[_AppEngine.AppConfigurationIXVOTRO
                                               .UserSettings.ReceiveNoteSettings
                                               .ReceiveNoteMovementType_List.Count];
                    // Copies each user-chosen type name into the filter values, keeping their
                    // order.
                    for (int i = 0; i < _AppEngine.AppConfigurationIXVOTRO
                                  .UserSettings.ReceiveNoteSettings
                                  .ReceiveNoteMovementType_List.Count; i++)
                    {
                        filterMovementsTypes.Values[i]
                                = _AppEngine.AppConfigurationIXVOTRO
                                            .UserSettings.ReceiveNoteSettings
                                            .ReceiveNoteMovementType_List[i];
                    }
                }
                else
                {
                    if (MovementDocument_Type_List == null)
                    {
                        filterMovementsTypes.Values = new string[1] { "P-Hotovosť" };
                    }
                    else
                    {
                        // Fallback to all configured receive movement types, matched by Name.
                        filterMovementsTypes.Values
                            = new string[MovementDocument_Type_List.Count];
                        for (int i = 0; i < MovementDocument_Type_List.Count; i++)
                        {
                            filterMovementsTypes.Values[i]
                                    = MovementDocument_Type_List[i].Name;
                        }
                    }
                }
                // InList matches notes whose movement type equals any one of the values.
                filterMovementsTypes.ConditionType
                    = OBERONServiceGen2.enm_ConditionTypes.InList;

                // The settings store a resource key, and its localized text is compared against
                // both language forms of "all". A key with no resource text gives null, which
                // matches neither, so the date filter is still applied.
                if (AppResources.ResourceManager.GetString(
                      _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings
                                .ReceiveNotesPeriod_Key) != "Všetky"
                      && AppResources.ResourceManager.GetString(
                           _AppEngine.AppConfigurationIXVOTRO.UserSettings
                                     .ReceiveNoteSettings
                                     .ReceiveNotesPeriod_Key) != "All")
                {
                    // Starts at 1 because z_ConvertDocumentDate leaves the value unchanged for a
                    // period text it does not know. An unrecognized period therefore falls back to
                    // one day.
                    double docDate = 1;
                    zalvonoR = this.z_ConvertDocumentDate(ref docDate);
                    if (!zalvonoR.Result)
                    {
                        return zalvonoR;
                    }
                    // Example: period "10 days" gives docDate 10, so the value is now minus 10
                    // days in CONST_DateTime_JSON form. With IsGreater, only notes dated after
                    // that instant are returned.
                    filterTimePeriod.Values = new string[1] { 
                        DateTime.Now.AddDays(docDate * -1).ToString(
                             ReceiveNoteFeatures.CONST_DateTime_JSON) };

                    filterTimePeriod.ConditionType
                        = OBERONServiceGen2.enm_ConditionTypes.IsGreater;
                }

                // The request is scoped to the stock name and branch name held by StockFeatures.
                // If either object is null, the NullReferenceException ends in the catch below.
                OBERONServiceGen2.ReceiveNotesListArg receiveNotesListArg
                    = new OBERONServiceGen2.ReceiveNotesListArg()
                    {
                        StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                        LoadSettings = loadSetttingArg,
                        CompanyBranchName = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName
                    };

                OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7
                    receiveNotes = null;

                // The call returns its data through the ref argument. The three checks that follow
                // tell apart a failed call, a missing response wrapper and a response with no
                // data.
                zalvonoR = _AppEngine.WebServiceClient.Stock_ReceiveNotes_List(receiveNotesListArg,
                                                                       ref receiveNotes);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result
                if (receiveNotes is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (receiveNotes?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Nenašla sa žiadna príjemka.");
                } // if

                // Target list for the converted headers. z_ConvertReceiveNotes clears it first and
                // then adds one app note per header.
                ObservableCollection<ReceiveNote> receiveNoteList
                    = new ObservableCollection<ReceiveNote>();

                zalvonoR = z_ConvertReceiveNotes(receiveNotes, ref receiveNoteList);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                // The list is sorted and published only after every step has succeeded. A failure
                // anywhere leaves the previous ReceiveNotes in place.
                this.Sort_ReceiveNotes(ref receiveNoteList);
                this.prp_ReceiveNotes = receiveNoteList;

                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                          $"{this.getClassName()} - ReceiveNote_Load error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion ReceiveNotes_Get
        #region ReceiveNote_Load
        /// <summary>
        /// Loads the selected receive note from WS.
        /// </summary>
        /// <param name="u_GUID">GUID of the receive note.</param>
        /// <returns>Result of the operation.</returns>
        public ZalvonoException ReceiveNote_Load(string u_GUID)
        {
            ZalvonoException zalvonoR = null;

            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                // Requests one note by GUID in the current stock, with its items and serial
                // numbers, and with ForeignCurrency off.
                OBERONServiceGen2.ReceiveNoteGetArg receiveNoteArg
                                      = new OBERONServiceGen2.ReceiveNoteGetArg()
                                      {
                                          StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name,
                                          RecordGuid = u_GUID,
                                          LoadItems = true,
                                          LoadSerialNumbers = true,
                                          ForeignCurrency = false
                                      };

                OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7 receiveNote = null;

                zalvonoR = _AppEngine.WebServiceClient.Stock_ReceiveNote_Get(receiveNoteArg,
                                                                     ref receiveNote);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result
                if (receiveNote is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (receiveNote?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Nenašla sa žiadna príjemka.");
                } // if

                // New app note built with the shared configuration. z_ConvertReceiveNote fills it
                // from the response.
                Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote wsReceiveNote
                    = new Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                zalvonoR = z_ConvertReceiveNote(receiveNote, ref wsReceiveNote);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                // An IDNum of 0 means the note names no stored partner, so it keeps the partner
                // data from the service as is.
                if (wsReceiveNote.Document_BusinessPartner.IDNum != 0)
                {
                    BusinessPartner bp = new BusinessPartner();

                    zalvonoR = _AppEngine.RunTimeData.BusinessPartnerFeatures
                                    .BusinessPartner_Find(wsReceiveNote.Document_BusinessPartner.IDNum,
                                                          ref bp);
                    // A failed partner lookup is not fatal. The result is reset and the note keeps
                    // the partner data that came with it from the service.
                    if (!zalvonoR.Result)
                    {
                        zalvonoR = ZalvonoException.GetDefault();
                    }
                    else
                    {
                        DocumentBusinessPartner docBP
                            = new DocumentBusinessPartner();

                        _AppEngine.RunTimeData.BusinessPartnerFeatures
                                  .FromBusinessPartnerToDocumentBusinessPartner(
                                      bp, ref docBP);

                        if (docBP != null)
                        {
                            // A branch already set on the note's partner wins over the branch in
                            // the full partner record.
                            if (!string.IsNullOrEmpty(wsReceiveNote.Document_BusinessPartner.Branch))
                            {
                                docBP.Branch = wsReceiveNote.Document_BusinessPartner.Branch;
                            }
                            wsReceiveNote.Document_BusinessPartner = docBP;
                        }
                    }
                }

                // The selection is replaced here, before the stock-card lookup. If that lookup
                // fails, the method returns a failure but ReceiveNote_Selected already holds the
                // new note.
                this.ReceiveNote_Selected = wsReceiveNote;

                // Gathers the stock-card IDNum of every item that has one, as strings. Duplicates
                // stay in the list and items with IDNum 0 or less are left out.
                List<string> cardIds = new List<string>();

                // Reads the note through _AppEngine.RunTimeData.ReceiveNoteFeatures instead of
                // this, so it sees the note set just above only when that property refers to this
                // object.
                foreach (var item in _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    if (item.IDNum_StockCard > 0)
                    {
                        cardIds.Add(item.IDNum_StockCard.ToString());
                    }

                }

                if (cardIds.Count > 0)
                {
                    // Looks up the cards by IDNum for the note's stock and partner. The loop below
                    // then reads the matches from StockCardsFeatures.StockCards.
                    zalvonoR = this._AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(cardIds.ToArray(),
                                                                                      enm_FindMethod.StockCard_IDNum,
                                                                                      _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.StockName,
                                                                                      _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.Document_BusinessPartner.IDNum);
                    if (!zalvonoR.Result) // Not Result
                    {
                        return zalvonoR;
                    } // Not Result
                }

                // Each item gets the first card whose IDNum equals its IDNum_StockCard. An item
                // with no match keeps whatever StockCard it already had. The nested loops cost
                // items times cards comparisons.
                foreach (ReceiveNoteItem item in this.ReceiveNote_Selected.Items ?? Enumerable.Empty<ReceiveNoteItem>())
                {
                    foreach (StockCard card in _AppEngine.RunTimeData.StockCardsFeatures.StockCards ?? Enumerable.Empty<StockCard>())
                    {
                        if (item.IDNum_StockCard == card.IDNum)
                        {
                            item.StockCard = card;
                            break;
                        }
                    }
                }

                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                 $"{this.getClassName()} - ReceiveNote_Load error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion ReceiveNote_Load
        #region ReceiveNote_New
        /// <summary>
        /// Creates a new receive note.
        /// </summary>
        /// <returns></returns>
        public ZalvonoException ReceiveNote_New()
        {
            ZalvonoException zalvonoR = null;
            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                // Blank app note built with the shared configuration. The fields below give it its
                // starting values.
                Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote wsReceiveNote
                    = new Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote(_AppEngine
                                                                .AppConfigurationIXVOTRO
                                                                .ObjectsOBERON);

                // Set before any step that can throw, so IsNew stays true even when creating the
                // note fails.
                IsNew = true;
                wsReceiveNote.Document_BusinessPartner.SetDefaultValues("", "");
                // Picks the movement type in this order: the last one the user chose, then the
                // first entry of the user's type list. An empty but non-null list throws
                // ArgumentOutOfRangeException, which the catch below returns as a failure.
                if (!string.IsNullOrWhiteSpace(_AppEngine.AppConfigurationIXVOTRO.UserSettings
                                  .ReceiveNoteSettings.MovementTypeName_LastTimeSelected))
                {
                    wsReceiveNote.MovementDocumentType
                        = _AppEngine.AppConfigurationIXVOTRO.UserSettings
                                    .ReceiveNoteSettings.MovementTypeName_LastTimeSelected;
                }
                else
                {
                    if (_AppEngine.AppConfigurationIXVOTRO.UserSettings
                                  .ReceiveNoteSettings.ReceiveNoteMovementType_List != null)
                    {
                        wsReceiveNote.MovementDocumentType
                            = _AppEngine.AppConfigurationIXVOTRO.UserSettings
                                      .ReceiveNoteSettings
                                      .ReceiveNoteMovementType_List[0];
                    }
                }
                // A resource label stands in as the number. ReceiveNote_Add clears it before
                // sending, so the service assigns the real number.
                wsReceiveNote.Document_Number
                    = AppResources.lbl_ReleaseNote_New;
                wsReceiveNote.StockName
                    = _AppEngine.RunTimeData.StockFeatures.Stock.Name;
                // Branch comes from the signed-in user's info, not from StockFeatures.Branch.
                // ReceiveNote_Add may overwrite it when saving.
                wsReceiveNote.Branch_Name
                    = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration
                                .UserInfo.Branch;

                wsReceiveNote.PersonRegistered
                    = _AppEngine.AppConfigurationIXVOTRO._AppConfiguration
                                                    .UserInfo.ShortName;

                // Becomes the selected note only when every step above has succeeded. On failure
                // the previous selection stays.
                this.ReceiveNote_Selected = wsReceiveNote;

                zalvonoR.Result = true;

                return zalvonoR;
            } // Try
            catch (Exception exc) // Exception
            {
                this._AppEngine.TrackError(exc, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - ReceiveNote_New error: {exc.Message}.");
                zalvonoR = ZalvonoException.Get(exc.Message);
            } // catch Exception
            return zalvonoR;
        }
        #endregion ReceiveNote_New
        #region SetItemScrollPosition
        /// <summary>
        /// Finds the item whose ItemValues.RecordGUID equals u_GUID. When none matches,
        /// FirstOrDefault gives null and IndexOf(null) gives -1, so the position becomes
        /// Items.Count. Example: with 5 items, a match at index 2 gives 2 and no match gives 5. A
        /// null selected note or null Items throws, is logged, and leaves the position unchanged.
        /// </summary>
        public void SetItemScrollPosition(string u_GUID)
        {
            try // Try
            {
                int newPos = this.ReceiveNote_Selected.Items.IndexOf(this.ReceiveNote_Selected.Items.Where(ReceiveNoteItem => ReceiveNoteItem.ItemValues.RecordGUID == u_GUID).FirstOrDefault());
                this.ItemScrollPosition = newPos == -1 ? this.ReceiveNote_Selected.Items.Count : newPos;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - SetItemScrollPosition error: {ex.Message}.");
            } // catch Exception
        }
        #endregion SetItemScrollPosition
        #region ReceiveNote_Add
        /// <summary>
        /// Saves a new note. It converts the note with To_WsReceiveNote, sends it, and on success
        /// returns a message built from the returned record data. The ref argument receives the raw
        /// service result for the caller.
        /// </summary>
        public ZalvonoException ReceiveNote_Add(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote,
                                           ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                WS.ReceiveNote wsReceiveNote = new WS.ReceiveNote();

                // This clears the number on the caller's own object, not on a copy, so the label
                // placed by ReceiveNote_New is never sent and the service assigns the number.
                u_ReceiveNote.Document_Number = null;
                // Conversion errors are rethrown by To_WsReceiveNote and end in the catch below as
                // a failed save.
                this.To_WsReceiveNote(u_ReceiveNote, ref wsReceiveNote);

                // When a specific branch is active, it replaces the note's Branch_Name. With the
                // all-branches entry, the branch set on the note is sent.
                if (_AppEngine.RunTimeData.StockFeatures.Branch.BranchName != "*** Všetky prevádzky ***")
                {
                    wsReceiveNote.BranchName = _AppEngine.RunTimeData.StockFeatures.Branch.BranchName;
                }

                OBERONServiceGen2.ReceiveNoteAddArg receiveNote_AddArg
                    = new OBERONServiceGen2.ReceiveNoteAddArg()
                    { ReceiveNote = wsReceiveNote };

                zalvonoR = _AppEngine.WebServiceClient.Stock_ReceiveNote_Add(
                                   receiveNote_AddArg,
                                   ref urf_ResultValueOfRecordBaseInfo);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result
                // A successful call can still return no result object or no data. Each case gets
                // its own failure message.
                if (urf_ResultValueOfRecordBaseInfo is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (urf_ResultValueOfRecordBaseInfo?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Chyba pri uložení príjemky.");
                } // if

                // The code 0 passed with the success text gives an ZalvonoException that carries a
                // message. Result is then forced to true.
                zalvonoR = ZalvonoException.Get(
                    string.Format(AppResources.lbl_ReceiveNote_SaveSuccess,
                                      urf_ResultValueOfRecordBaseInfo.data.Value), 0
                    );

                // Result is forced to true because the message carries the success text, as the
                // comment above explains.
                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - ReceiveNote_Add error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion ReceiveNote_Add
        #region GetReceiveNoteItem_FromSelectedReceiveNote_GUID
        /// <summary>
        /// Returns a clone of the matching item, so changes made to out_ReceiveNote_Item do not
        /// reach the selected note until they are copied back. A GUID with no match still returns
        /// success, with the out item null.
        /// </summary>
        public ZalvonoException GetReceiveNoteItem_FromSelectedReceiveNote_GUID(string u_RecordItemGUID,
            out ReceiveNoteItem out_ReceiveNote_Item)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();
            // The out value is assigned before anything can fail, so callers always receive null
            // on a failure path.
            out_ReceiveNote_Item = null;
            try // Try
            {
                if (ReceiveNote_Selected == null)
                {
                    zalvonoR = ZalvonoException.Get("Objekt vybranej príjemky je prázdny.");
                    return zalvonoR;
                }

                // Only a non-null empty list is caught here. For a null Items, ?.Count gives null,
                // which is not 0, so the foreach below throws and the catch returns the message as
                // a failure.
                if (ReceiveNote_Selected.Items?.Count == 0)
                {
                    zalvonoR = ZalvonoException.Get("Vybratá príjemka neobsahuje položky.");
                    return zalvonoR;
                }

                foreach (ReceiveNoteItem item in ReceiveNote_Selected.Items)
                {
                    if (item.ItemValues.RecordGUID == u_RecordItemGUID)
                    {
                        // First match wins. The clone is made with the app configuration.
                        out_ReceiveNote_Item = item.Clone(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                        break;
                    }
                }

                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - ReceiveNote_Update error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion GetReceiveNoteItem_FromSelectedReceiveNote_GUID
        #region ReceiveNote_Update
        /// <summary>
        /// Saves an existing note in two service calls: the header first, then every item in one
        /// batch. If the header call succeeds and the batch fails, the header change is already
        /// stored on the service and is not undone. The ref result ends up holding the batch call's
        /// result, which overwrites the header call's result.
        /// </summary>
        public ZalvonoException ReceiveNote_Update(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote,
            ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                zalvonoR = this.ReceiveNoteHeader_Update(u_ReceiveNote, ref urf_ResultValueOfRecordBaseInfo);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                // Runs only after the header update has succeeded. Its success message replaces
                // the header's message.
                zalvonoR = this.ReceiveNote_Items_BatchUpdate(u_ReceiveNote,
                                                          ref urf_ResultValueOfRecordBaseInfo);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - ReceiveNote_Update error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception

            return zalvonoR;
        }
        #endregion ReceiveNote_Update
        #region Serialize
        public ZalvonoException Serialize(ReceiveNote u_ReceiveNote)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                // Turns off automatic calculation on every item of the given note and leaves it
                // off. A null Items throws, and the catch returns that as a failure.
                foreach (ReceiveNoteItem item in u_ReceiveNote.Items)
                {
                    item.ItemValues._AutoCalculate = false;
                }
                JsonConvert.SerializeObject(u_ReceiveNote);
                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - Serialize error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion Serialize

        #region Stock_ReceiveNote_StockInAmountUpdate
        /// <summary>
        /// Wraps one item into a stock-in request for the current stock, using the item's IDNum and
        /// AmountStockIn, and passes it to the overload below. StockInAmountUpdate calls this with
        /// the clone whose amount it has already changed.
        /// </summary>
        public ZalvonoException Stock_ReceiveNote_StockInAmountUpdate(string ReceiveNoteGUID,
                                                                  ReceiveNoteItem ReceiveNoteItem)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                ReceiveNoteStockIn receiveNoteStockIn
                    = new ReceiveNoteStockIn()
                    {
                        RecordGuid = ReceiveNoteGUID,
                        StockName = _AppEngine.RunTimeData.StockFeatures.Stock.Name
                    };

                receiveNoteStockIn.Items.Add(
                    new ReceiveNoteStockInItem()
                    {
                        IDNum = ReceiveNoteItem.IDNum,
                        StockInAmount = ReceiveNoteItem.AmountStockIn
                    });

                return this.Stock_ReceiveNote_StockInAmountUpdate(receiveNoteStockIn);
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - Stock_ReceiveNote_StockInAmountUpdate error: {ex.Message}.");
                return ZalvonoException.Get(ex.Message);
            } // catch Exception
        }

        /// <summary>
        /// Posts stocked-in amounts for one or more items of one note. On success it plays a sound
        /// and returns a message-carrying result marked successful.
        /// </summary>
        public ZalvonoException Stock_ReceiveNote_StockInAmountUpdate(ReceiveNoteStockIn u_ReceiveNoteStockInArg)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();
            try // Try
            {
                OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg receiveNote_StockInAmountUpdateArg
                    = new OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg();

                // The argument is already non-null, so the conversion only fills it. Conversion
                // errors are logged there and not rethrown, so the request is sent with whatever
                // was filled in.
                this.To_ReceiveNoteStockInAmountUpdateArg(u_ReceiveNoteStockInArg,
                                                               ref receiveNote_StockInAmountUpdateArg);

                OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE resultValueOfRecordBaseInfo
                    = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

                zalvonoR = _AppEngine.WebServiceClient.Stock_ReceiveNote_StockInAmountUpdate(
                    receiveNote_StockInAmountUpdateArg,
                    ref resultValueOfRecordBaseInfo);

                if (!zalvonoR.Result)
                {
                    return zalvonoR;
                }
                // Each missing part of the response gets its own failure message, the same as in
                // the other service calls.
                if (resultValueOfRecordBaseInfo is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (resultValueOfRecordBaseInfo?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Chyba pri uložení naskladnenia.");
                } // if

                zalvonoR = ZalvonoException.Get(
                    string.Format(
                        "Naskladnenie bolo úspešne uložené.", 
                                      resultValueOfRecordBaseInfo.data.Info), 0
                    );

                // The sound has its own try block, so a missing or failing sound service cannot
                // turn a stored stock-in into a failure. DependencyService.Get returns null when
                // no ISound implementation is registered, and the call on that null is caught
                // here.
                try
                {
                    DependencyService.Get<ISound>().PlayAudioFile("success.wav");
                }
                catch (Exception ex) // Exception 
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                              $"{getClassName()} - PlayAudioFile: {ex.Message}.");
                } // catch Exception

                zalvonoR.Result = true;
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - Stock_ReceiveNote_StockInAmountUpdate error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion Stock_ReceiveNote_StockInAmountUpdate

        #region StockInAmountUpdate
        /// <summary>
        /// Update for stock in amount.
        /// </summary>
        /// <param name="u_RecordItemGUID">GUID of receive note item.</param>
        /// <param name="u_AmountStockIn">Amount to update.</param>
        /// <param name="u_UnitName">Current unit name.</param>
        /// <param name="u_Increment">true to increment.</param>
        /// <returns>Result of operation.</returns>
        public ZalvonoException StockInAmountUpdate(string u_RecordItemGUID, decimal u_AmountStockIn,
            string u_UnitName, bool u_Increment = false)
        {
            // Stocks in one item of the selected note. It clones the item, refuses items not yet
            // stored on the service, skips calls that change nothing, sets the amount on the
            // clone, posts it, and only then applies the same change to the selected note's own
            // item. Since the clone is used, any failure before the last step leaves the selected
            // note unchanged.
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            ReceiveNoteItem receiveItem = null;

            try // Try
            {
                zalvonoR = _AppEngine.RunTimeData.ReceiveNoteFeatures
                                      .GetReceiveNoteItem_FromSelectedReceiveNote_GUID(
                                                         u_RecordItemGUID, out receiveItem);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                // IDNum 0 means the item has no service record yet, so there is nothing to stock
                // in on the server side.
                if (receiveItem.IDNum == 0)
                {
                    zalvonoR = ZalvonoException.Get("Nie je možné naskladňovať položku, ktorá ešte nebola odoslaná do OBERON-u.");
                    return zalvonoR;
                }

                // Example: Amount_Unit 5 and AmountStockIn 5, called with 5 and no increment,
                // returns success with no service call. Called with 3, it goes on. A requested
                // amount of 0 never takes this shortcut.
                if (receiveItem.AmountStockIn == receiveItem.ItemValues.Amount_Unit
                    && u_AmountStockIn != 0
                    && !u_Increment
                    && receiveItem.AmountStockIn == u_AmountStockIn)
                {
                    zalvonoR.Result = true;
                    return zalvonoR;
                }

                // The amount is set on the clone, using the given unit and increment flag.
                zalvonoR = receiveItem.AmountStockInSet(u_AmountStockIn, u_UnitName,
                                                    u_Increment);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                // Sends the clone's new amount under the selected note's GUID.
                zalvonoR = _AppEngine.RunTimeData.ReceiveNoteFeatures
                                    .Stock_ReceiveNote_StockInAmountUpdate(
                                                     ReceiveNote_Selected.RecordGUID,
                                                     receiveItem);
                if (!zalvonoR.Result)
                {
                    return zalvonoR;
                }

                // Runs only after the service has accepted the amount. If this step fails, the
                // service and the local note differ until the note is loaded again.
                zalvonoR = ReceiveNote_Selected.UpdateItemAmountStockIn(u_RecordItemGUID,
                                                                    u_AmountStockIn,
                                                                    u_UnitName,
                                                                    u_Increment);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result

                zalvonoR.Result = true;
            } // Try
            catch (Exception exc) // Exception
            {
                this._AppEngine.TrackError(exc, TraceEventType.Error, 3,
                      $"{this.getClassName()} - SendStockInAmountToWS: {exc.Message}.");
                zalvonoR = ZalvonoException.Get(exc.Message);
            } // catch Exception

            return zalvonoR;
        }
        #endregion StockInAmountUpdate
        #region ReceiveNoteGet
        /// <summary>
        /// Looks up a note number in the loaded ReceiveNotes list only, without calling the
        /// service. It compares after ToLower, so case is ignored, and returns the first match's
        /// GUID. If nothing matches, out_GUID stays empty and a failure message names the number. A
        /// null u_Number, or a null Document_Number on a note checked before the match, throws and
        /// is returned through the catch.
        /// </summary>
        public ZalvonoException ReceiveNoteGet(string u_Number, out string out_GUID)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();
            out_GUID = string.Empty;
            try // Try
            {
                foreach (ReceiveNote item in ReceiveNotes ?? Enumerable.Empty<ReceiveNote>())
                {
                    if (u_Number.ToLower() == item.Document_Number.ToLower())
                    {
                        out_GUID = item.RecordGUID;
                        zalvonoR.Result = true;
                        return zalvonoR;
                    }
                }
                zalvonoR = ZalvonoException.Get("Podľa čísla '" + u_Number + "' sa nenašla žiadna načítaná príjemka.");
                return zalvonoR;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3,
                      $"{this.getClassName()} - ReceiveNoteGet: {ex.Message}.");
                zalvonoR = ZalvonoException.Get("Chyba pri hľadaní príjemky podľa čísla '" + u_Number + "'. " + ex.Message);
                return zalvonoR;
            } // catch Exception
        }
        #endregion ReceiveNoteGet

        #region Sort_ReceiveNotes
        /// <summary>
        /// Orders the list by the field and direction stored in user settings. Both are resource
        /// keys whose localized text is compared against both language forms. The sorted copy
        /// replaces the caller's collection through the ref argument.
        /// </summary>
        private void Sort_ReceiveNotes(ref ObservableCollection<ReceiveNote> urf_ReceiveNotes)
        {
            try // Try
            {
                ObservableCollection<ReceiveNote> sortedReceivedNotes
                    = new ObservableCollection<ReceiveNote>();
                bool descending = false;

                // Ascending unless the sort-order text is one of the two descending forms.
                if (AppResources.ResourceManager.GetString(
                      _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings
                                .ReceiveNotesSortOrder_Key) == "Zostupne"
                    || AppResources.ResourceManager.GetString(
                         _AppEngine.AppConfigurationIXVOTRO.UserSettings
                                   .ReceiveNoteSettings.ReceiveNotesSortOrder_Key) == "Descending")
                {
                    descending = true;
                }

                string SortBy = AppResources.ResourceManager.GetString(
                                  _AppEngine.AppConfigurationIXVOTRO.UserSettings
                                  .ReceiveNoteSettings.ReceiveNotesSortBy_Key);
                // A sort field it does not know keeps the list in its given order.
                switch (SortBy)
                {
                    case "Date":
                    case "Dátum":
                        // LINQ OrderBy and OrderByDescending are stable, so notes with equal dates
                        // keep their order from the service.
                        if (descending)
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderByDescending(
                                            i => i.Document_Date));
                        }
                        else
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderBy(
                                            i => i.Document_Date));
                        }
                        break;
                    case "Číslo":
                    case "Number":
                        // Numbers are compared as strings, so "10" sorts before "9".
                        if (descending)
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderByDescending(
                                            i => i.Document_Number));
                        }
                        else
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderBy(
                                            i => i.Document_Number));
                        }
                        break;
                    case "Cena":
                    case "Price":
                        if (descending)
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderByDescending(
                                            i => i.PriceValues.PriceTotal));
                        }
                        else
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderBy(
                                            i => i.PriceValues.PriceTotal));
                        }
                        break;
                    case "Obchodný partner":
                    case "Business partner":
                        // A note whose Document_BusinessPartner is null throws here. The catch
                        // only logs, and because the assignment at the end is skipped, the caller
                        // keeps the unsorted list.
                        if (descending)
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderByDescending(
                                            i => i.Document_BusinessPartner.Name));
                        }
                        else
                        {
                            sortedReceivedNotes
                                = new ObservableCollection<ReceiveNote>(
                                        urf_ReceiveNotes.OrderBy(
                                            i => i.Document_BusinessPartner.Name));
                        }
                        break;
                    default:
                        sortedReceivedNotes = urf_ReceiveNotes;
                        break;
                } // switch
                // The default case gives back the same instance. The named cases give a new
                // collection.
                urf_ReceiveNotes = sortedReceivedNotes;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 3,
                          $"{this.getClassName()} - Sort_ReceiveNotes: {ex.Message}.");
            } // catch Exception
        }
        #endregion Sort_ReceiveNotes

        #region OBERON Conversions
        #region From WS To IXVOTRO Objects

        /// <summary>
        /// From WS ReceiveNote to IXVOTRO ReceiveNote.
        /// </summary>
        /// <param name="u_WSReceiveNote">WS ReceiveNote to convert from.</param>
        /// <param name="urf_ReceiveNote">IXVOTRO ReceiveNote to convert to.</param>
        internal void From_WsReceiveNote(WS.ReceiveNote u_WSReceiveNote,
                                         ref ReceiveNote urf_ReceiveNote)
        {
            try // Try
            {
                // Fills urf_ReceiveNote from a full server record, including its items. An
                // exception part way through leaves the fields before it set and the rest
                // unchanged. It is logged and rethrown, so the caller reports the failure.
                urf_ReceiveNote.IDNum = u_WSReceiveNote.IDNum;
                urf_ReceiveNote.RecordGUID = u_WSReceiveNote.RecordGUID;

                // DateTime.Parse uses the current culture. A date it cannot read throws, and the
                // catch rethrows it to z_ConvertReceiveNote, which reports the load as failed.
                urf_ReceiveNote.Document_Date
                    = DateTime.Parse(u_WSReceiveNote.DateDocument);

                urf_ReceiveNote.NumberOrder = u_WSReceiveNote.NumberOrder;
                urf_ReceiveNote.Document_Number
                    = u_WSReceiveNote.Number;
                urf_ReceiveNote.Branch_Name = u_WSReceiveNote.BranchName;
                urf_ReceiveNote.MovementDocumentType
                    = u_WSReceiveNote.MovementDocumentType;
                urf_ReceiveNote.Notice = u_WSReceiveNote.Notice;
                urf_ReceiveNote.NumberOrder = u_WSReceiveNote.NumberOrder;
                urf_ReceiveNote.Settled = u_WSReceiveNote.Settled;
                urf_ReceiveNote.StockName = u_WSReceiveNote.StockName;

                urf_ReceiveNote.ExternalDocument = u_WSReceiveNote.NumberExternal;
                // EntryOrderNumber is filled from the same NumberOrder field as NumberOrder. On
                // the way back, To_WsReceiveNote writes EntryOrderNumber into NumberOrder.
                urf_ReceiveNote.EntryOrderNumber = u_WSReceiveNote.NumberOrder;
                urf_ReceiveNote.DeliveryNoteNumber = u_WSReceiveNote.NumberDeliveryNote;

                urf_ReceiveNote.PersonRegistered = u_WSReceiveNote.PersonRegistered;
                urf_ReceiveNote.UserAdd = u_WSReceiveNote.UserAdd;

                try
                {
                    // A failed conversion falls back to No and is logged, so it does not abort the
                    // rest of the note.
                    urf_ReceiveNote.StockIn
                        = (ReceiveNote.enm_HasAmountStockIn)(int)u_WSReceiveNote.HasAmountStockIn;
                }
                catch (Exception ex)
                {
                    urf_ReceiveNote.StockIn = ReceiveNote.enm_HasAmountStockIn.No;
                    _AppEngine.TrackError(ex, TraceEventType.Error, 1,
                              $"{this.getClassName()} - From_WsReceiveNote - StockIn enum retype: {ex.Message}.");
                }

                // Totals are mapped by StockFeatures into a new DocumentTotal built with the
                // shared configuration.
                DocumentTotal total
                    = new DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures.From_WsDocumentTotal(u_WSReceiveNote.DocumentTotal,
                                                                          ref total);
                urf_ReceiveNote.PriceValues = total;

                // When the service partner is null, the note gets this new, empty partner, because
                // From_WsDocumentBusinessPartner leaves its target untouched in that case.
                DocumentBusinessPartner documentBusinessPartner
                    = new DocumentBusinessPartner();
                this.From_WsDocumentBusinessPartner(u_WSReceiveNote.BusinessPartner,
                                                    ref documentBusinessPartner);
                urf_ReceiveNote.Document_BusinessPartner = documentBusinessPartner;

                // Items are added to the existing list, not replacing it. ReceiveNote_Load passes
                // a new note, so its list starts empty there. A null service item list adds
                // nothing.
                foreach (WS_ReceiveNoteItem wsReceiveNoteItem in u_WSReceiveNote.Items ?? Enumerable.Empty<WS_ReceiveNoteItem>())
                {
                    ReceiveNoteItem receiveItem
                        = new ReceiveNoteItem(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON
                                                                              ._AppConfiguration);

                    _AppEngine.RunTimeData.ReceiveNoteItemFeatures
                              .From_WsReceiveNoteItem(wsReceiveNoteItem, ref receiveItem);
                    urf_ReceiveNote.Items.Add(receiveItem);
                }
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                                  $"{this.getClassName()} - From_WsReceiveNote: {ex.Message}.");
                throw;
            } // catch Exception
        }

        /// <summary>
        /// From WS ReceiveNoteHeader to IXVOTRO ReceiveNote.
        /// </summary>
        /// <param name="u_WSReceiveNoteHeader">WS ReceiveNote header to convert from.</param>
        /// <param name="urf_ReceiveNote">IXVOTRO ReceiveNote to convert to.</param>
        internal void From_WsReceiveNoteHeader(WS_ReceiveNoteHeader u_WSReceiveNoteHeader,
                                               ref ReceiveNote urf_ReceiveNote)
        {
            // Maps a list header, without items and without UserAdd. Unlike From_WsReceiveNote, it
            // only logs errors and does not rethrow, so z_ConvertReceiveNotes still adds a note
            // that was filled only up to the failing field.
            try // Try
            {
                urf_ReceiveNote.IDNum = u_WSReceiveNoteHeader.IDNum;
                urf_ReceiveNote.RecordGUID = u_WSReceiveNoteHeader.RecordGUID;

                urf_ReceiveNote.Document_Date
                    = DateTime.Parse(u_WSReceiveNoteHeader.DateDocument);

                urf_ReceiveNote.NumberOrder = u_WSReceiveNoteHeader.NumberOrder;
                urf_ReceiveNote.Document_Number = u_WSReceiveNoteHeader.Number;
                urf_ReceiveNote.Branch_Name = u_WSReceiveNoteHeader.BranchName;
                urf_ReceiveNote.MovementDocumentType
                    = u_WSReceiveNoteHeader.MovementDocumentType;
                urf_ReceiveNote.Notice = u_WSReceiveNoteHeader.Notice;
                urf_ReceiveNote.NumberOrder = u_WSReceiveNoteHeader.NumberOrder;
                urf_ReceiveNote.Settled = u_WSReceiveNoteHeader.Settled;
                urf_ReceiveNote.StockName = u_WSReceiveNoteHeader.StockName;

                urf_ReceiveNote.PersonRegistered = u_WSReceiveNoteHeader.PersonRegistered;

                urf_ReceiveNote.ExternalDocument = u_WSReceiveNoteHeader.NumberExternal;
                // As in the full-note mapping, both order-number fields come from the service's
                // NumberOrder.
                urf_ReceiveNote.EntryOrderNumber = u_WSReceiveNoteHeader.NumberOrder;
                urf_ReceiveNote.DeliveryNoteNumber = u_WSReceiveNoteHeader.NumberDeliveryNote;

                try
                {
                    // The same fallback to No applies as for full notes, and failures are logged
                    // under the full-note method's name.
                    urf_ReceiveNote.StockIn
                        = (ReceiveNote.enm_HasAmountStockIn)(int)u_WSReceiveNoteHeader.HasAmountStockIn;
                }
                catch (Exception ex)
                {
                    urf_ReceiveNote.StockIn = ReceiveNote.enm_HasAmountStockIn.No;
                    _AppEngine.TrackError(ex, TraceEventType.Error, 1,
                              $"{this.getClassName()} - From_WsReceiveNote - StockIn enum retype: {ex.Message}.");
                }

                DocumentTotal total
                    = new DocumentTotal(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON._AppConfiguration);
                _AppEngine.RunTimeData.StockFeatures
                          .From_WsDocumentTotal(u_WSReceiveNoteHeader.DocumentTotal,
                                                ref total);
                urf_ReceiveNote.PriceValues = total;

                DocumentBusinessPartner documentBusinessPartner
                    = new DocumentBusinessPartner();
                this.From_WsDocumentBusinessPartner(u_WSReceiveNoteHeader.BusinessPartner,
                                                    ref documentBusinessPartner);
                urf_ReceiveNote.Document_BusinessPartner = documentBusinessPartner;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                                  $"{this.getClassName()} - From_WsReceiveNote: {ex.Message}.");
            } // catch Exception
        }

        /// <summary>
        /// From WS DocumentBusinessPartner to IXVOTRO DocumentBusinessPartner.
        /// </summary>
        /// <param name="u_WSDocumentBusinessPartner">WS  to convert from.</param>
        /// <param name="urf_DocumentPriceValues">IXVOTRO DocumentBusinessPartner to convert to.</param>
        internal void From_WsDocumentBusinessPartner(
            OBERONServiceGen2.DocumentBusinessPartner u_WSDocumentBusinessPartner,
            ref DocumentBusinessPartner urf_DocumentPriceValues)
        {
            try // Try
            {
                // A null service partner leaves the target exactly as it was.
                if (u_WSDocumentBusinessPartner != null)
                {
                    // The target is a ref, so a new partner created here reaches the caller.
                    if (urf_DocumentPriceValues == null) // if
                    {
                        urf_DocumentPriceValues = new DocumentBusinessPartner();
                    } // if

                    urf_DocumentPriceValues.IDNum = u_WSDocumentBusinessPartner.IDNum;
                    urf_DocumentPriceValues.IdentificationNumber
                        = u_WSDocumentBusinessPartner.IdentificationNumber;
                    urf_DocumentPriceValues.IdentificationNumber_Tax
                        = u_WSDocumentBusinessPartner.IdentificationNumberTax;
                    urf_DocumentPriceValues.IdentificationNumber_VAT
                        = u_WSDocumentBusinessPartner.IdentificationNumberVat;
                    urf_DocumentPriceValues.Name = u_WSDocumentBusinessPartner.Name;
                    urf_DocumentPriceValues.Email = u_WSDocumentBusinessPartner.Email;
                    urf_DocumentPriceValues.Phone_Number
                        = u_WSDocumentBusinessPartner.PhoneNumber;
                    urf_DocumentPriceValues.Person = u_WSDocumentBusinessPartner.Person;
                    urf_DocumentPriceValues.Branch
                        = u_WSDocumentBusinessPartner.BranchName;

                    // A new Address always replaces the old one. A null service Address throws
                    // after the fields above are set, and since the catch only logs, the partner
                    // keeps those fields and an empty address.
                    urf_DocumentPriceValues.Address_Residence
                        = new Address();
                    urf_DocumentPriceValues.Address_Residence.PostalCode
                        = u_WSDocumentBusinessPartner.Address.Postal_Code;
                    urf_DocumentPriceValues.Address_Residence.Street
                        = u_WSDocumentBusinessPartner.Address.Street;
                    urf_DocumentPriceValues.Address_Residence.City
                        = u_WSDocumentBusinessPartner.Address.City;
                }
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                                  $"{this.getClassName()} - From_WsDocumentBusinessPartner: {ex.Message}.");
            } // catch Exception
        }
        #endregion From WS To IXVOTRO Objects
        #region From IXVOTRO To WS Objects
        /// <summary>
        /// Converts an app note into a full service note, items included, for ReceiveNote_Add.
        /// Errors are logged and rethrown, so the caller's catch turns them into a failed save.
        /// </summary>
        internal void To_WsReceiveNote(ReceiveNote u_ReceiveNote,
                                       ref OBERONServiceGen2.ReceiveNote urf_ReceiveNote)
        {
            try // Try
            {
                // IDNum and RecordGUID are copied as they are. For a note from ReceiveNote_New
                // they keep the values its constructor gave them.
                urf_ReceiveNote.IDNum = u_ReceiveNote.IDNum;
                urf_ReceiveNote.RecordGUID = u_ReceiveNote.RecordGUID;
                urf_ReceiveNote.DateDocument
                    = Solletia.Basic.DateAndTime.Convert_DateTime_ToSOAP(u_ReceiveNote.Document_Date);

                urf_ReceiveNote.NumberOrder = u_ReceiveNote.NumberOrder;
                urf_ReceiveNote.Number = u_ReceiveNote.Document_Number;
                urf_ReceiveNote.BranchName = u_ReceiveNote.Branch_Name;
                urf_ReceiveNote.MovementDocumentType
                    = u_ReceiveNote.MovementDocumentType;
                urf_ReceiveNote.Notice = u_ReceiveNote.Notice;
                urf_ReceiveNote.NumberOrder = u_ReceiveNote.NumberOrder;
                urf_ReceiveNote.Settled = u_ReceiveNote.Settled;
                urf_ReceiveNote.StockName = u_ReceiveNote.StockName;

                // Registered person and creating user come from the signed-in user, not from the
                // note. The null-conditional reads give null when the configuration or user info
                // is missing.
                urf_ReceiveNote.PersonRegistered = _AppEngine.AppConfigurationIXVOTRO
                                                       ._AppConfiguration?.UserInfo?.DocumentName;
                urf_ReceiveNote.UserAdd = _AppEngine.AppConfigurationIXVOTRO
                                                  ._AppConfiguration?.UserInfo?.ShortName;

                // NumberOrder is written three times and this write wins. Example: NumberOrder "A"
                // and EntryOrderNumber "B" send "B".
                urf_ReceiveNote.NumberOrder = u_ReceiveNote.EntryOrderNumber;
                urf_ReceiveNote.NumberExternal = u_ReceiveNote.ExternalDocument;
                urf_ReceiveNote.NumberDeliveryNote = u_ReceiveNote.DeliveryNoteNumber;

                WS.DocumentTotal total = new WS.DocumentTotal();
                _AppEngine.RunTimeData.StockFeatures
                          .To_WsDocumentTotal(u_ReceiveNote.PriceValues, ref total);
                urf_ReceiveNote.DocumentTotal = total;

                OBERONServiceGen2.DocumentBusinessPartner docBP
                    = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures
                          .To_WsDocumentBusinessPartner(
                                u_ReceiveNote.Document_BusinessPartner,
                                ref docBP);
                urf_ReceiveNote.BusinessPartner = docBP;

                // The array is sized to the item count, and ReceiveNoteItemFeatures fills it from
                // the note's items.
                WS_ReceiveNoteItem[] wsItem = new WS_ReceiveNoteItem[
                                              u_ReceiveNote.Items.Count];
                _AppEngine.RunTimeData.ReceiveNoteItemFeatures
                    .To_WsReceiveNote_Items(u_ReceiveNote.Items, ref wsItem);

                urf_ReceiveNote.Items = wsItem;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                                  $"{this.getClassName()} - To_WsReceiveNote: {ex.Message}.");
                throw;
            } // catch Exception
        }

        /// <summary>
        /// To WS ReceiveNoteHeader from IXVOTRO ReceiveNote.
        /// </summary>
        /// <param name="u_ReceiveNote">IXVOTRO ReceiveNote to convert from.</param>
        /// <param name="urf_ReceiveNoteHeader">WS ReceiveNote header to convert to.</param>
        internal void To_WsReceiveNoteHeader(ReceiveNote u_ReceiveNote,
                                             ref OBERONServiceGen2.ReceiveNoteHeader urf_ReceiveNoteHeader)
        {
            // Converts an app note into a service header for the header update. Unlike
            // To_WsReceiveNote, it keeps the note's own PersonRegistered and UserAdd and adds
            // UserLastUpdate.
            try // Try
            {
                urf_ReceiveNoteHeader.IDNum = u_ReceiveNote.IDNum;
                urf_ReceiveNoteHeader.RecordGUID = u_ReceiveNote.RecordGUID;
                urf_ReceiveNoteHeader.DateDocument
                    = Solletia.Basic.DateAndTime.Convert_DateTime_ToSOAP(u_ReceiveNote.Document_Date);

                urf_ReceiveNoteHeader.NumberOrder = u_ReceiveNote.NumberOrder;
                urf_ReceiveNoteHeader.Number = u_ReceiveNote.Document_Number;
                urf_ReceiveNoteHeader.BranchName = u_ReceiveNote.Branch_Name;
                urf_ReceiveNoteHeader.MovementDocumentType
                    = u_ReceiveNote.MovementDocumentType;
                urf_ReceiveNoteHeader.Notice = u_ReceiveNote.Notice;
                urf_ReceiveNoteHeader.NumberOrder = u_ReceiveNote.NumberOrder;
                urf_ReceiveNoteHeader.Settled = u_ReceiveNote.Settled;
                urf_ReceiveNoteHeader.StockName = u_ReceiveNote.StockName;

                urf_ReceiveNoteHeader.PersonRegistered = u_ReceiveNote.PersonRegistered;

                // As in the full conversion, EntryOrderNumber overwrites NumberOrder in the
                // request.
                urf_ReceiveNoteHeader.NumberOrder = u_ReceiveNote.EntryOrderNumber;
                urf_ReceiveNoteHeader.NumberExternal = u_ReceiveNote.ExternalDocument;
                urf_ReceiveNoteHeader.NumberDeliveryNote = u_ReceiveNote.DeliveryNoteNumber;
                // This read has no null-conditional, so missing user info throws. The throw is
                // rethrown below and fails the header update.
                urf_ReceiveNoteHeader.UserLastUpdate = _AppEngine.AppConfigurationIXVOTRO
                                                                 ._AppConfiguration.UserInfo.ShortName;

                urf_ReceiveNoteHeader.UserAdd = u_ReceiveNote.UserAdd;

                WS.DocumentTotal total = new WS.DocumentTotal();
                _AppEngine.RunTimeData.StockFeatures
                          .To_WsDocumentTotal(u_ReceiveNote.PriceValues, ref total);
                urf_ReceiveNoteHeader.DocumentTotal = total;

                OBERONServiceGen2.DocumentBusinessPartner docBP
                    = new OBERONServiceGen2.DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures
                          .To_WsDocumentBusinessPartner(
                                u_ReceiveNote.Document_BusinessPartner,
                                ref docBP);
                urf_ReceiveNoteHeader.BusinessPartner = docBP;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                                  $"{this.getClassName()} - To_WsReceiveNoteHeader: {ex.Message}.");
                throw;
            } // catch Exception
        }
        #endregion From IXVOTRO To WS Objects
        #region To_ReceiveNoteStockInAmountUpdateArg
        /// <summary>
        /// Copies the stock-in GUID, stock name and each item's IDNum and amount into the service
        /// argument, index by index. Errors are logged only, so the caller may send an argument
        /// that is only partly filled.
        /// </summary>
        private void To_ReceiveNoteStockInAmountUpdateArg(ReceiveNoteStockIn u_ReceiveNoteStockIn,
                          ref OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg urf_ReceiveNoteStockInAmountUpdateArg)
        {
            try // Try
            {
                // A null argument is replaced with a new one, which the caller receives through
                // the ref.
                if (urf_ReceiveNoteStockInAmountUpdateArg == null)
                {
                    urf_ReceiveNoteStockInAmountUpdateArg
                        = new OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg();
                }
                urf_ReceiveNoteStockInAmountUpdateArg.RecordGuid = u_ReceiveNoteStockIn.RecordGuid;
                urf_ReceiveNoteStockInAmountUpdateArg.StockName = u_ReceiveNoteStockIn.StockName;

                // Count() comes from LINQ and is called again on every pass of the loop below.
                urf_ReceiveNoteStockInAmountUpdateArg.Items
                    = new OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg.StockInAmountItem[
                                                      u_ReceiveNoteStockIn.Items.Count()];

                for (int i = 0; i < u_ReceiveNoteStockIn.Items.Count(); i++)
                {
                    OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg.StockInAmountItem
                        receiveNoteStockInAmountUpdateArgItem
                            = new OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg.StockInAmountItem();

                    receiveNoteStockInAmountUpdateArgItem.IDNum
                        = u_ReceiveNoteStockIn.Items[i].IDNum;
                    receiveNoteStockInAmountUpdateArgItem.StockInAmount
                        = u_ReceiveNoteStockIn.Items[i].StockInAmount;
                    urf_ReceiveNoteStockInAmountUpdateArg.Items[i]
                        = receiveNoteStockInAmountUpdateArgItem;
                }
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 1,
                          $"{this.getClassName()} - To_ReceiveNoteStockInAmountUpdateArg: {ex.Message}.");
            } // catch Exception
        }
        #endregion To_ReceiveNoteStockInAmountUpdateArg
        #endregion OBERON Conversions
        #region ReceiveNoteHeader_Update
        /// <summary>
        /// Sends only the header part of the note. Items are sent separately by
        /// ReceiveNote_Items_BatchUpdate. Conversion errors reach the catch here because
        /// To_WsReceiveNoteHeader rethrows.
        /// </summary>
        private ZalvonoException ReceiveNoteHeader_Update(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote,
            ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException zalvonoR = null;
            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                OBERONServiceGen2.ReceiveNoteHeader wsReceiveNoteHeader
                    = new OBERONServiceGen2.ReceiveNoteHeader();

                this.To_WsReceiveNoteHeader(u_ReceiveNote, ref wsReceiveNoteHeader);

                zalvonoR = _AppEngine.WebServiceClient.Stock_ReceiveNote_Update(wsReceiveNoteHeader,
                                                          ref urf_ResultValueOfRecordBaseInfo);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result
                if (urf_ResultValueOfRecordBaseInfo is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (urf_ResultValueOfRecordBaseInfo?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Chyba pri uložení príjemky.");
                } // if
                // Success message built from the returned record data. ReceiveNote_Update replaces
                // it with the batch call's message.
                zalvonoR = ZalvonoException.Get(
                    string.Format(
                        "Príjemka s číslom '{0}' bola úspešne odoslaná a uložená.",
                                      urf_ResultValueOfRecordBaseInfo.data.Value), 0
                    );
                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - ReceiveNoteHeader_Update error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception

            return zalvonoR;
        }
        #endregion ReceiveNoteHeader_Update

        #region ReceiveNote_Items_BatchUpdate
        /// <summary>
        /// Sends every item of the note in one request, not only the changed ones, under the note's
        /// GUID and stock name.
        /// </summary>
        private ZalvonoException ReceiveNote_Items_BatchUpdate(Solletia.OBERON.Stock.ReceiveNotes.ReceiveNote u_ReceiveNote,
            ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfo)
        {
            ZalvonoException zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                // The array has one slot per item and is filled by ReceiveNoteItemFeatures.
                WS_ReceiveNoteItem[] wsReceiveNoteItems
                    = new WS_ReceiveNoteItem[u_ReceiveNote.Items.Count];

                _AppEngine.RunTimeData.ReceiveNoteItemFeatures
                                      .To_WsReceiveNote_Items(u_ReceiveNote.Items,
                                                              ref wsReceiveNoteItems);

                OBERONServiceGen2.ReceiveNoteItemsBatchUpdateArg wsReceiveNoteItemsUpdate
                    = new OBERONServiceGen2.ReceiveNoteItemsBatchUpdateArg()
                    {
                        RecordGuid = u_ReceiveNote.RecordGUID,
                        StockName = u_ReceiveNote.StockName,
                        Items = wsReceiveNoteItems
                    };

                zalvonoR = _AppEngine.WebServiceClient
                                     .Stock_ReceiveNote_Items_BatchUpdate(wsReceiveNoteItemsUpdate,
                                                       ref urf_ResultValueOfRecordBaseInfo);
                if (!zalvonoR.Result) // Not Result
                {
                    return zalvonoR;
                } // Not Result
                if (urf_ResultValueOfRecordBaseInfo is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Pri komunikácii s webovou službou došlo ku chybe.");
                } // if
                if (urf_ResultValueOfRecordBaseInfo?.data is null) // if
                {
                    return zalvonoR = ZalvonoException.Get("Chyba pri uložení príjemky.");
                } // if
                zalvonoR = ZalvonoException.Get(
                    string.Format(
                        "Príjemka s číslom '{0}' bola úspešne odoslaná a uložená.",
                        urf_ResultValueOfRecordBaseInfo.data.Value), 0
                    );
                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                        $"{this.getClassName()} - ReceiveNote_Items_BatchUpdate error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
                return zalvonoR;
            } // catch Exception

            return zalvonoR;
        }
        #endregion ReceiveNote_Items_BatchUpdate
        #region Helper Methods
        /// <summary>
        /// Turns the list response into app notes, one per header, in the response order. The
        /// target collection is cleared first, so reusing it never duplicates notes. A null item
        /// list in the response gives an empty list that still counts as success.
        /// </summary>
        private ZalvonoException z_ConvertReceiveNotes(
                                 OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7 u_ResultValueOfReceiveNotes,
                                 ref ObservableCollection<ReceiveNote> urf_ReceiveNotes)
        {
            ZalvonoException zalvonoR = null;

            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                if (u_ResultValueOfReceiveNotes?.data is null)
                {
                    zalvonoR = ZalvonoException.Get("Pri konverzii príjemok sa vyskytol problém. Zdrojový objekt je prázdny.");
                    return zalvonoR;
                }
                if (urf_ReceiveNotes.Count != 0)
                {
                    urf_ReceiveNotes.Clear();
                }
                // Errors in From_WsReceiveNoteHeader are only logged, so a header that fails part
                // way still adds a partly filled note.
                foreach (OBERONServiceGen2.ReceiveNoteHeader wsReceiveNote in u_ResultValueOfReceiveNotes.data.Items ?? Enumerable.Empty<WS.ReceiveNoteHeader>())
                {
                    ReceiveNote receiveNote = new ReceiveNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);

                    this.From_WsReceiveNoteHeader(wsReceiveNote, ref receiveNote);
                    urf_ReceiveNotes.Add(receiveNote);
                }
                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - z_ConvertReceiveNotes error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
            } // catch Exception

            return zalvonoR;
        }

        /// <summary>
        /// Fills the given note from the full-note response. A null target is replaced with a new
        /// note through the ref. Conversion errors rethrown by From_WsReceiveNote end in the catch
        /// here and come back as a failure.
        /// </summary>
        private ZalvonoException z_ConvertReceiveNote(OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7 u_ResultValueOfReceiveNoteN,
                                                  ref ReceiveNote urf_ReceiveNote)
        {
            ZalvonoException zalvonoR = null;

            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                if (u_ResultValueOfReceiveNoteN?.data is null)
                {
                    zalvonoR = ZalvonoException.Get("Pri konverzii príjemky sa vyskytol problém. Zdrojový objekt je prázdny.");
                    return zalvonoR;
                }
                if (urf_ReceiveNote == null)
                {
                    urf_ReceiveNote
                        = new ReceiveNote(_AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON);
                }
                this.From_WsReceiveNote(u_ResultValueOfReceiveNoteN.data, ref urf_ReceiveNote);
                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - z_ConvertReceiveNote error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
            } // catch Exception

            return zalvonoR;
        }
        #endregion Helper Methods

        /// <summary>
        /// Maps the localized period text to a number of days before now for the date filter: 1 day
        /// gives 1, 10 days gives 10, 1 month gives 32, and 1 year gives 365. Any other text leaves
        /// urf_DocumentDate unchanged and still reports success.
        /// </summary>
        private ZalvonoException z_ConvertDocumentDate(ref double urf_DocumentDate)
        {
            ZalvonoException zalvonoR = null;

            zalvonoR = ZalvonoException.GetDefault();

            try // Try
            {
                switch (AppResources.ResourceManager.GetString(
                            this._AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings
                                      .ReceiveNotesPeriod_Key))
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
                    case "1 mesiac":
                        urf_DocumentDate = 32;
                        break;
                    case "1 rok":
                    case "1 year":
                        urf_DocumentDate = 365;
                        break;
                    default:
                        break;
                }
                zalvonoR.Result = true;
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - z_ConvertDocumentDate error: {ex.Message}.");
                zalvonoR = ZalvonoException.Get(ex.Message);
            } // catch Exception

            return zalvonoR;
        }

        #region z_Intitalize
        /// <summary>
        /// Starts with an empty notes list, so ReceiveNotes is not null before the first load.
        /// </summary>
        private void z_Initialize()
        {
            try // Try
            {
                this.prp_ReceiveNotes = new ObservableCollection<ReceiveNote>();
            } // Try
            catch (Exception ex) // Exception
            {
                this._AppEngine.TrackError(ex, TraceEventType.Error, 2,
                                  $"{this.getClassName()} - z_Initialize error: {ex.Message}.");
            } // catch Exception
        }
        #endregion z_Intitalize
        #region Dispose
        private bool disposedValue;
        /// <summary>
        /// Clears and drops the list and disposes the selected note and item. Any exception is
        /// swallowed. disposedValue is set even when cleanup threw, so a later call does nothing.
        /// After disposal ReceiveNotes returns null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try // Try
                    {
                        // Clear is called before dropping the reference so that anything still
                        // bound to the collection is told it is now empty.
                        if (this.prp_ReceiveNotes != null)
                        {
                            this.prp_ReceiveNotes.Clear();
                            this.prp_ReceiveNotes = null;
                        }
                        if (this.ReceiveNote_Selected != null)
                        {
                            this.ReceiveNote_Selected.Dispose();
                            this.ReceiveNote_Selected = null;
                        }
                        if (this.ReceiveNoteItem_Selected != null)
                        {
                            this.ReceiveNoteItem_Selected.Dispose();
                            this.ReceiveNoteItem_Selected = null;
                        }
                    } // Try
                    catch (Exception)
                    {
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Nemeňte tento kód. Vložte kód na vyčistenie do metódy "Dispose(bool disposing)" vyššie.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
    }
}
