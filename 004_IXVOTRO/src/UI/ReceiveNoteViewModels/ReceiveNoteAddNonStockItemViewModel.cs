/*
 * Backs a page that either adds a new non-stock item to the selected receive note or edits the
 * selected item. Both the note and the item are read from the app engine's shared runtime data.
 * The constructor chooses add or edit mode by whether a selected item exists, and fills Name,
 * Barcode, Amount and the title from it. Saving validates the fields, creates or updates the item
 * and adds it to the note. On success it broadcasts an update, sets the scroll position and
 * navigates back, after which the selected item is cleared from the shared state. While the page
 * is visible, the instance is registered with the weak-reference messenger so that hardware scans
 * fill Barcode.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Messages.ReceiveNote;
using IXVOTRO.Resources.Language;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReceiveNotes;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public class ReceiveNoteAddNonStockItemViewModel : BaseViewModel, IDisposable, IRecipient<HardwareScannerCodeScannedMessage>
    {
        /// <summary>
        /// The messenger calls this explicit interface member for every scanner message while the
        /// instance is registered; it passes only the scanned text to z_BarcodeScanned, which
        /// decides whether to use it.
        /// </summary>
        void IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode) => z_BarcodeScanned(Barcode.Value);

        public ICommand BackCommand
        {
            get => prp_BackCommand;
            // The setter is private so only InitializeCommands assigns the command; it raises a
            // change only when a different command object is set.
            private set
            {
                if (Equals(prp_BackCommand, value))
                {
                    return;
                }
                prp_BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }
        private ICommand prp_BackCommand;

        public ICommand SaveCommand
        {
            get => prp_SaveCommand;
            private set
            {
                if (Equals(prp_SaveCommand, value))
                {
                    return;
                }
                prp_SaveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }
        private ICommand prp_SaveCommand;

        private string _Title_Page = string.Empty;
        private string _Name = string.Empty;
        private string _Barcode = string.Empty;
        /// <summary>
        /// Starts at one so that a new item already passes the positive-amount check in z_SaveItem;
        /// in add mode the constructor never changes it.
        /// </summary>
        private decimal _Amount = decimal.One;

        public ReceiveNoteAddNonStockItemViewModel()
        {
            try
            {
                InitializeCommands();

                // The mode is decided once, from whatever the shared runtime data holds at
                // construction, so the caller must set or clear the selected item before creating
                // this view model.
                if (ReceiveNoteItem_Selected == null)
                {
                    // Pridanie neskladovej polozky
                    Name = "Nová neskladová položka";
                    Barcode = string.Empty;
                    Title_Page = AppResources.btn_Stock_AddNonStockItem;
                }
                else
                {
                    // Editácia existujúcej neskladovej polozky
                    Name = ReceiveNoteItem_Selected.ItemValues.Name;
                    Barcode = ReceiveNoteItem_Selected.ItemValues.BarCode;
                    // Only edit mode copies the amount; add mode keeps the default of one.
                    Amount = ReceiveNoteItem_Selected.ItemValues.Amount_Unit;
                    Title_Page = AppResources.lbl_Stock_EditNonStockItem;
                }

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so construction always completes, with any
                // property not yet assigned left at its field default.
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()}: Constructor {e.Message}.");
            }
        }

        //--------------------------------------------------------------------

        public ReceiveNote ReceiveNote_Selected
        {
            get
            {
                // Read live on every access rather than cached; z_AddReceiveNoteNonStockItem calls
                // AddItem_Async on it, so a note must be selected before saving.
                return _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected;
            }
        }

        public ReceiveNoteItem ReceiveNoteItem_Selected
        {
            get
            {
                // Also read live, and z_SaveItem replaces or clears this shared value, so the
                // value it returns depends on the step of the save flow.
                return _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected;
            }
        }

        public string Title_Page
        {
            get => _Title_Page;
            set
            {
                // Ordinal comparison means only an exact character-for-character change raises a
                // notification.
                if (string.Equals(_Title_Page, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Title_Page = value;
                OnPropertyChanged(nameof(Title_Page));
            }
        }

        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Barcode
        {
            get => _Barcode;
            set
            {
                if (string.Equals(_Barcode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Barcode = value;
                OnPropertyChanged(nameof(Barcode));
            }
        }

        public decimal Amount
        {
            get => _Amount;
            set
            {
                // Decimal equality is numeric, so setting 1.00 when the value is 1 raises no
                // notification.
                if (decimal.Equals(_Amount, value))
                {
                    return;
                }
                _Amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }

        //--------------------------------------------------------------------

        #region Private Methodes

        private void InitializeCommands()
        {
            try
            {
                // Each command wraps an async method in an async lambda; the methods catch their
                // own exceptions, so nothing escapes to the command.
                BackCommand = new Command(async () => await GoBack());
                SaveCommand = new Command(async () => await z_SaveItem());
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {e.Message}.");
            }
        }

        private async Task z_SaveItem()
        {
            ZalvonoException r_Exception = ZalvonoException.GetDefault();
            try
            {
                // Kontrola 
                if (string.IsNullOrEmpty(Name))
                {
                    // The checks run in order name, barcode, amount and stop at the first failure,
                    // so the user sees one popup at a time and nothing is saved.
                    r_Exception = ZalvonoException.Get("Je potrebné zadať názov neskladovej položky.");
                    ShowErrorPopup(r_Exception); return;
                }

                if (string.IsNullOrEmpty(Barcode))
                {
                    r_Exception = ZalvonoException.Get("Je potrebné zadať EAN neskladovej položky.");
                    ShowErrorPopup(r_Exception); return;
                }

                // Amount must be strictly positive: 0 or -1 is rejected, while 0.5 passes.
                if (Amount <= decimal.Zero)
                {
                    r_Exception = ZalvonoException.Get("Množstvo neskladovej položky musí byť väčšie ako 0.");
                    ShowErrorPopup(r_Exception); return;
                }
                //---

                if (ReceiveNoteItem_Selected == null)
                {
                    //pridanie pOlozky
                    ReceiveNoteItem z_ReceiveNoteItem = new ReceiveNoteItem(_AppEngine.AppConfigurationIXVOTRO._AppConfiguration);
                    // A fresh GUID identifies the new item; z_AddReceiveNoteNonStockItem later
                    // uses it as the update message payload and the scroll key.
                    z_ReceiveNoteItem.ItemValues.RecordGUID = Guid.NewGuid().ToString();
                    z_ReceiveNoteItem.ItemValues.Name = Name;
                    z_ReceiveNoteItem.ItemValues.BarCode = Barcode;
                    z_ReceiveNoteItem.ItemValues.Amount_Unit = Amount;
                    // Unit, a VAT rate of zero and a stock card id of 0 are fixed for every item
                    // created here; the user cannot set them on this page.
                    z_ReceiveNoteItem.ItemValues.Unit = "ks";
                    z_ReceiveNoteItem.ItemValues.VAT_Rate = decimal.Zero;
                    z_ReceiveNoteItem.ItemValues.IDNum_StockCard = 0;

                    // The new item must be stored in shared state before the add call, because
                    // z_AddReceiveNoteNonStockItem reads ReceiveNoteItem_Selected rather than
                    // taking a parameter.
                    _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected = z_ReceiveNoteItem;
                }
                else
                {
                    //uprava polozky
                    ReceiveNoteItem_Selected.ItemValues.Name = Name;
                    // Edit mode changes the already selected object in place, so the values are
                    // changed on that item even if the following add call fails.
                    ReceiveNoteItem_Selected.ItemValues.BarCode = Barcode;
                    ReceiveNoteItem_Selected.ItemValues.Amount_Unit = Amount;
                }

                // Both modes pass the selected item to AddItem_Async; in edit mode that is the
                // same, already modified object.
                await z_AddReceiveNoteNonStockItem();

                // This runs whether or not the add succeeded, because that method handles its own
                // errors; clearing the item makes the next opening of this page start in add mode.
                if(_AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected != null)
                {
                    _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNoteItem_Selected = null;
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - z_SaveReceiveNoteNonStockItem: {e.Message}.");
            }
        }

        private async Task z_AddReceiveNoteNonStockItem()
        {
            ZalvonoException r_Exception = ZalvonoException.GetDefault();
            try
            {
                // AddItem_Async reports success through the returned object's Result flag. When it
                // is false, a popup is shown and the page stays open with no message and no
                // navigation.
                r_Exception = await ReceiveNote_Selected.AddItem_Async(ReceiveNoteItem_Selected);

                if (!r_Exception.Result)
                {
                    ShowErrorPopup(r_Exception); return;
                }

                // Listeners get the item's record GUID to refresh the list, and the same GUID
                // becomes the scroll target so the list can return to this item.
                WeakReferenceMessenger.Default.Send(new ReceiveNoteItemsUpdateMessage(ReceiveNoteItem_Selected.ItemValues.RecordGUID));
                _AppEngine.RunTimeData.ReceiveNoteFeatures.SetItemScrollPosition(ReceiveNoteItem_Selected.ItemValues.RecordGUID);

                // Navigation back happens only after a successful add.
                await _AppEngine.IXVOTRONavigation.GoBack(false);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - ReceiveNoteAddNonStockItem: {e.Message}.");
            }
        }

        private void z_BarcodeScanned(string u_barcode)
        {
            try
            {
                // Scanner input is used only on Android; on other platforms scans are ignored.
                if (Device.RuntimePlatform != "Android")
                {
                    return;
                }

                if (string.IsNullOrEmpty(u_barcode))
                {
                    return;
                }

                // A scan replaces whatever barcode was typed or scanned before.
                Barcode = u_barcode;
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - z_BarcodeScanned: {e.Message}.");
            }
        }

        #endregion


        #region LifeCycleMethods

        internal void OnAppearing()
        {
            try
            {
                // RegisterAll subscribes the instance to every message type it implements
                // IRecipient for; here that is only the scanner message.
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - OnAppearing ReceiveNoteAddNonStockItem: {e.Message}.");
            }
        }

        internal void OnDisappearing()
        {
            try
            {
                // Unregistering when the page hides stops scans from changing this page's barcode
                // while another page is shown.
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - OnDisappearing ReceiveNoteAddNonStockItem: {e.Message}.");
            }
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// The disposedValue flag makes repeated Dispose calls do nothing, and the messenger is
        /// unregistered only on the disposing path.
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
