/*
 * Lets the user set the business partner of a document: construction copies the run-time selected
 * document partner into a new DocumentBusinessPartner, loads its enabled branch captions and locks
 * editing when that partner has an IDNum above zero. A search by name, or by barcode from an
 * Android hardware scan while the page is visible, queries BusinessPartnerFeatures. Several hits
 * open a picker page whose BusinessPartnerPickedMessage leads back into z_BusinessPartnerPicked,
 * while a single hit is applied directly. Saving writes the chosen branch, pops the page and
 * broadcasts the partner in a BusinessPartnerSelectedMessage. Scanner messages are received only
 * between OnAppearing and OnDisappearing, and picked messages from construction until Dispose.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using IXVOTRO.Messages;
using IXVOTRO.Messages.BusinessPartner;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.UI.SettingsPages;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.BusinessPartners;
using Solletia.OBERON.Shared.Common.Document;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class BusinessPartnerViewModel : BaseViewModel, IRecipient<HardwareScannerCodeScannedMessage>, IRecipient<BusinessPartnerPickedMessage>, IDisposable
    {
        /// <summary>
        /// Starts true so an empty partner can be edited; it becomes false once a partner is loaded
        /// through z_BusinessPartnerBranchList_Load or Load_Controls, and true again only in
        /// ClearBusinessPartner.
        /// </summary>
        private bool _IsEditEnabled = true;

        #region Interface Methods IRecipient

        /// <summary>
        /// Only arrives between OnAppearing and OnDisappearing, because those methods register and
        /// unregister this recipient for scanner messages.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
        {
            z_BarcodeScanned(Barcode.Value);
        }

        /// <summary>
        /// The message payload is not read; z_BusinessPartnerPicked takes the partner from
        /// BusinessPartnerFeatures.BusinessPartner_Selected, so that value must already hold the
        /// picked partner when the message comes in.
        /// </summary>
        void IRecipient<BusinessPartnerPickedMessage>.Receive(BusinessPartnerPickedMessage msg)
        {
            z_BusinessPartnerPicked();
        }

        #endregion


        #region Commands
        /// <summary>
        /// Each command property raises PropertyChanged only when a different instance is assigned;
        /// the private setters are used once, in InitializeCommands.
        /// </summary>
        ICommand _BackCommand;
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set
            {
                if (Equals(_BackCommand, value))
                    return;

                _BackCommand = value;
                OnPropertyChanged();
            }
        }

        ICommand _SearchCommand;
        public ICommand SearchBusinessPartnerCommand
        {
            get => _SearchCommand;
            private set
            {
                if (Equals(_SearchCommand, value))
                    return;

                _SearchCommand = value;
                OnPropertyChanged();
            }
        }

        ICommand _SaveBusinessPartnerCommand;
        public ICommand SaveBussinessPartnerCommand
        {
            get => _SaveBusinessPartnerCommand;
            private set
            {
                if (Equals(_SaveBusinessPartnerCommand, value))
                    return;

                _SaveBusinessPartnerCommand = value;
                OnPropertyChanged();
            }
        }

        ICommand _ClearBusinessPartnerCommand;
        public ICommand ClearBussinessPartnerCommand
        {
            get => _ClearBusinessPartnerCommand;
            private set
            {
                if (Equals(_ClearBusinessPartnerCommand, value))
                    return;

                _ClearBusinessPartnerCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion
        /// <summary>
        /// Load_Controls runs first so Branch_List exists before any BusinessPartnerPickedMessage
        /// can reach z_BusinessPartnerPicked, which calls Branch_List.Clear without a null check.
        /// Exceptions are only logged, so a partly initialised view model is still returned.
        /// </summary>
        public BusinessPartnerViewModel()
        {
            try
            {
                Load_Controls();
                InitializeCommands();
                WeakReferenceMessenger.Default.Register<BusinessPartnerPickedMessage>(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - BusinessPartnerViewModel: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Holds the captions of the enabled branches of the current partner; z_SetBranch picks the
        /// entry equal to Document_BusinessPartner.Branch by exact string comparison.
        /// </summary>
        private ObservableCollection<string> _BranchList;
        public ObservableCollection<string> Branch_List
        {
            get => _BranchList;
            set
            {
                if (Equals(_BranchList, value))
                    return;

                _BranchList = value;
                OnPropertyChanged();
            }
        }

        private DocumentBusinessPartner prp_Document_BusinessPartner;

        public DocumentBusinessPartner Document_BusinessPartner
        {
            get => prp_Document_BusinessPartner;
            set
            {
                if (Equals(prp_Document_BusinessPartner, value))
                    return;

                // Null assignments are ignored, so after the first non-null value this property
                // never becomes null again and later code dereferences it without checks.
                if (value is null)
                    return;

                prp_Document_BusinessPartner = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Query text for BusinessPartner_Find; a hardware scan overwrites it with the scanned
        /// value before searching.
        /// </summary>
        string _SearchText;
        public string SearchText
        {
            get => _SearchText;
            set
            {
                if (_SearchText == value)
                    return;

                _SearchText = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Copied into Document_BusinessPartner.Branch only by SaveBusinessPartner, and only while
        /// IsBranchEnabled is true.
        /// </summary>
        private string _Branch_Selected;
        public string Branch_Selected
        {
            get => _Branch_Selected;
            set
            {
                if (_Branch_Selected == value)
                    return;

                _Branch_Selected = value;
                OnPropertyChanged();
            }
        }
        public bool IsEditEnabled
        {
            get => _IsEditEnabled;
            set
            {
                if (_IsEditEnabled == value)
                    return;

                _IsEditEnabled = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Set by z_SetBranch to whether Branch_List has any entries, and forced to false by
        /// ClearBusinessPartner.
        /// </summary>
        private bool _IsBranchEnabled;
        public bool IsBranchEnabled
        {
            get => _IsBranchEnabled;
            set
            {
                if (_IsBranchEnabled == value)
                    return;

                _IsBranchEnabled = value;
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Each command wraps an async method that catches its own exceptions, so the catch here
        /// only covers building the commands.
        /// </summary>
        private void InitializeCommands()
        {
            BackCommand = new Command(async () =>
            {
                await GoBack();
            });

            try
            {
                SearchBusinessPartnerCommand = new Command(async () =>
                {
                    // The search button always matches by name; z_BarcodeScanned uses the BarCode
                    // find method instead.
                    await BusinessPartner_Find(IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses.BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.NameContains);
                });
                SaveBussinessPartnerCommand = new Command(async () =>
                {
                    await SaveBusinessPartner();
                });
                ClearBussinessPartnerCommand = new Command(async () =>
                {
                    await ClearBusinessPartner();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }


        /// <summary>
        /// Fills the page from the run-time selected document partner; branch loading and the edit
        /// lock happen only when that partner exists with an IDNum above zero, otherwise the branch
        /// list stays empty and editing stays enabled.
        /// </summary>
        private void Load_Controls()
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                // Created before anything else so z_SetBranch and z_BusinessPartnerPicked always
                // find a non-null list.
                Branch_List = [];

                // With no selected partner the null-conditional yields null, and null > 0 is
                // false, so a missing partner skips branch loading just like IDNum 0.
                if (_AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected?.IDNum > 0)
                {
                    result = z_BusinessPartnerBranchList_Load(_AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected.IDNum);
                    if (!result.Result)
                    {
                        // A failed lookup only shows a popup; editing is still locked below and
                        // the copy of the partner is still made.
                        ShowErrorPopup(result);
                    }
                    IsEditEnabled = false;
                }
                Document_BusinessPartner = new();

                Document_BusinessPartner.Clone(_AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected);

                // Runs after Clone because it reads Document_BusinessPartner.Branch to choose the
                // branch.
                z_SetBranch();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Load_Controls: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Applies the partner held in BusinessPartner_Selected: it is converted into a new
        /// DocumentBusinessPartner that replaces the current one, then the branch list is rebuilt
        /// from that partner or cleared, and the branch choice is refreshed. Called from the picked
        /// message and from BusinessPartner_Find on a single match.
        /// </summary>
        private void z_BusinessPartnerPicked()
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                DocumentBusinessPartner tmp_Document_BusinessPartner = new DocumentBusinessPartner();
                _AppEngine.RunTimeData.BusinessPartnerFeatures.FromBusinessPartnerToDocumentBusinessPartner(_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected, ref tmp_Document_BusinessPartner);
                Document_BusinessPartner = tmp_Document_BusinessPartner;
                if (_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected?.Branches != null
                    && _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected?.Branches.Count > 0)
                {
                    // Passing the partner object skips the lookup inside
                    // z_BusinessPartnerBranchList_Load, which also locks editing on success.
                    result = z_BusinessPartnerBranchList_Load(_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected.IDNum,
                        _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected);
                    if (!result.Result)
                    {
                        ShowErrorPopup(result);
                    }
                }
                else
                {
                    // With no branches the list is emptied so z_SetBranch disables the branch
                    // picker; IsEditEnabled is left unchanged on this path.
                    Branch_List.Clear();
                }
                z_SetBranch();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - BusinessPartnerPicked: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Returns a ZalvonoException used as a result object whose Result is true on success. When
        /// no partner object is passed, it looks the partner up by the IDNum of
        /// Document_BusinessPartner_Selected.
        /// </summary>
        private ZalvonoException z_BusinessPartnerBranchList_Load(long u_BusinessPartnerIDNum, BusinessPartner u_BusinessPartner = null)
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                if (u_BusinessPartner == null)
                {
                    u_BusinessPartner = new BusinessPartner();

                    result = _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Find(_AppEngine.RunTimeData.BusinessPartnerFeatures.Document_BusinessPartner_Selected.IDNum, ref u_BusinessPartner);
                    if (!result.Result)
                    {

                        // On a failed lookup Branch_List and IsEditEnabled are left as they were.
                        return result;
                    }
                }

                // A partner with no branches leaves the existing Branch_List untouched rather than
                // emptying it.
                if (u_BusinessPartner.Branches != null && u_BusinessPartner.Branches.Count > 0)
                {
                    if (Branch_List is null)
                    {
                        Branch_List = [];
                    }
                    else
                    {
                        Branch_List.Clear();
                    }
                    IEnumerable<BusinessPartnerBranch> tmp_BusinessPartnerBranches = u_BusinessPartner.Branches;
                    foreach (BusinessPartnerBranch tmp_Branch in tmp_BusinessPartnerBranches ?? [])
                    {
                        // Disabled branches are skipped: three branches with one disabled give two
                        // captions, and if every branch is disabled the list ends empty and
                        // z_SetBranch disables the picker.
                        if (tmp_Branch.IsDisabled)
                            continue;
                        Branch_List.Add(tmp_Branch.Caption);
                    }
                }

                // Editing is locked whenever a partner was loaded, even one without branches.
                IsEditEnabled = false;

                result.Result = true;
            }
            catch (Exception ex)
            {
                // The exception becomes a failure result carrying its message, which callers show
                // through ShowErrorPopup.
                result = ZalvonoException.Get(string.Format("Chyba pri načítaní obchodného partnera. {0}", ex.Message), 0, ZalvonoException.enm_ExceptionTypes.Other);
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - BusinessPartnerBranchList_Load: {1}.", getClassName(), result.Message));
            }
            return result;
        }
        /// <summary>
        /// With branches, selects the caption equal to the partner's stored Branch; FirstOrDefault
        /// gives null when none matches, e.g. stored "B" against ["A","C"], and an empty stored
        /// branch selects string.Empty. Without branches only IsBranchEnabled is cleared, and
        /// Branch_Selected keeps its old value, which save then ignores.
        /// </summary>
        private void z_SetBranch()
        {
            try
            {
                if (Branch_List != null && Branch_List.Count > 0)
                {
                    if (!string.IsNullOrEmpty(Document_BusinessPartner.Branch))
                    {
                        Branch_Selected = Branch_List.FirstOrDefault(x => x == Document_BusinessPartner.Branch);
                    }
                    else
                    {
                        Branch_Selected = string.Empty;
                    }
                    IsBranchEnabled = true;
                }
                else
                {
                    IsBranchEnabled = false;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - z_SetBranch: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Must be paired with OnDisappearing by the page; WeakReferenceMessenger throws if the
        /// same recipient is registered twice for one message type, and that exception is only
        /// logged here.
        /// </summary>
        internal void OnAppearing()
        {
            try
            {
                WeakReferenceMessenger.Default.Register<HardwareScannerCodeScannedMessage>(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - OnAppearing BusinessPartner: {1}.", getClassName(), ex.Message));
            }
        }
        /// <summary>
        /// Removes only the scanner registration; the BusinessPartnerPickedMessage registration
        /// stays until Dispose.
        /// </summary>
        internal void OnDisappearing()
        {
            try
            {
                WeakReferenceMessenger.Default.Unregister<HardwareScannerCodeScannedMessage>(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 1, string.Format("{0} - OnDisappearing BusinessPartner: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// async void because it is called from the message handler; exceptions are caught here.
        /// Scans on platforms other than Android and empty values are ignored, otherwise the
        /// scanned value replaces SearchText and is searched as a barcode.
        /// </summary>
        private async void z_BarcodeScanned(string u_barcode)
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                if (Device.RuntimePlatform != Xamarin.Essentials.DevicePlatform.Android.ToString())
                    return;
                if (string.IsNullOrEmpty(u_barcode))
                    return;
                SearchText = u_barcode;
                await BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod.BarCode);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_BarcodeScanned: {ex.Message}.");
            }
        }

        /// <summary>
        /// The branch is written only when the picker is enabled, then the page is popped before
        /// BusinessPartnerSelectedMessage is sent with the same Document_BusinessPartner instance
        /// this view model holds.
        /// </summary>
        public async Task SaveBusinessPartner()
        {
            try
            {
                IsRunning = true;

                if (IsBranchEnabled)
                {
                    Document_BusinessPartner.Branch = Branch_Selected;
                }

                await Application.Current.MainPage.Navigation.PopAsync();
                WeakReferenceMessenger.Default.Send(new BusinessPartnerSelectedMessage(Document_BusinessPartner));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SaveBussinesPartner: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Any answer other than the confirm button returns without changes; IsRunning is only
        /// raised after confirmation.
        /// </summary>
        public async Task ClearBusinessPartner()
        {
            try
            {
                bool tmp_Confirm = await Application.Current.MainPage.DisplayAlert(
                    "Obchodný partner",
                    "Vymazať údaje obchodného partnera ?",
                    "Áno",
                    "Nie");
                if (!tmp_Confirm)
                    return;

                IsRunning = true;
                IsBranchEnabled = false;
                IsEditEnabled = true;
                Document_BusinessPartner.SetDefaultValues(null, null);
                // SetDefaultValues changes the same instance in place, so the property setter
                // would see an equal object and not notify; this raises the change for the
                // bindings. Branch_List itself is not emptied.
                OnPropertyChanged(nameof(Document_BusinessPartner));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - ClearBusinessPartner: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Runs the lookup on a background thread, then branches on the size of
        /// BusinessPartner_List: more than one entry opens the picker, exactly one non-null entry
        /// becomes BusinessPartner_Selected and is applied, and zero entries show a not-found
        /// toast.
        /// </summary>
        public async Task BusinessPartner_Find(BusinessPartnerFeatures.enm_BusinessPartnerFindMethod u_FindMethod)
        {
            ZalvonoException result = ZalvonoException.GetDefault();
            try
            {
                IsRunning = true;
                result = await Task.Run(() =>
                {
                    // The lambda reads SearchText when the task runs, not when the method was
                    // called.
                    return _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Find(SearchText, u_FindMethod);
                });
                if (!result.Result)
                {
                    ShowErrorPopup(result);
                    return;
                }

                if (_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List?.Count > 1)
                {
                    var tmp_BusinessPartnerPicker = new BusinessPartnerPickerPage();

                    // The push is posted to the main thread and not awaited, so the method returns
                    // and IsRunning clears before the picker appears; the choice comes back later
                    // as a BusinessPartnerPickedMessage.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_BusinessPartnerPicker, false);
                    });

                    return;
                }

                if (_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List.Count == 1)
                {
                    // A single null entry counts as not found, and no partner is applied.
                    if (_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List[0] is null)
                    {
                        ShowInfoToastPopup($"Obchodný partner '{SearchText}' nebol nájdený.");
                        return;
                    }
                    else
                    {
                        _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected = _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List[0];
                    }
                    z_BusinessPartnerPicked();

                    return;
                }

                // Reached when the result list is empty.
                ShowInfoToastPopup($"Obchodný partner '{SearchText}' nebol nájdený.");
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - BusinessPartner_Find: {1}.", getClassName(), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }

        #region IDisposable

        // To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// UnregisterAll drops both message registrations of this recipient; disposedValue makes
        /// repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakReferenceMessenger.Default.UnregisterAll(this);
                }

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
