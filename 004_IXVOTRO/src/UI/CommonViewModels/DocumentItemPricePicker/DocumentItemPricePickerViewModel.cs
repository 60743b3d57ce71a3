/*
 * Lets the user pick a price for a document item, either from the list built from the shared
 * run-time DocumentItemPriceFeatures or by typing one, and returns the choice to the caller by
 * message. Initialization fills the list model from those features and seeds the price and the
 * working price item from the item's current price. Picking a list entry or setting Price rewrites
 * the working price item field and the shared PriceSelected_Index. Saving recomputes that index
 * from the working item, sends the item in a DocumentItemPricePickedMessage and navigates back on
 * the main thread. The base view model's IsRunning flag guards both selection and saving, so they
 * do not overlap.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using static Solletia.OBERON.Shared.Common.Document.PriceEngine;
using Xamarin.Forms;
using IXVOTRO.Models.Common.DocumentItemPricePickerPage;
using IXVOTRO.Messages.DocumentItemPricePickedMessage;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker
{
    public class DocumentItemPricePickerViewModel : BaseViewModel, IDisposable
    {
        #region !<--- COMMANDS --->!
        #region PUBLIC COMMAND PROPERTIES
        ICommand _backCommand;
        /// <summary>
        /// Binded to the PageTopBar.
        /// Defines the back command "arrow back" button.
        /// On invokation perfoms the  GoBack()  method.       
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return _backCommand;
            }
            private set
            {
                if (object.Equals(_backCommand, value))
                {
                    return;
                }
                _backCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }


        ICommand _priceSelectedCommand;
        /// <summary>
        /// Binded to the SelectionChangedCommand of the prices lsit view.
        /// Perfoms the PriceSelected(SelectionChangedEventArgs args) methood on invokation.
        /// </summary>
        public ICommand PriceSelectedCommand
        {
            get
            {
                return _priceSelectedCommand;
            }
            private set
            {
                if (object.Equals(_priceSelectedCommand, value))
                {
                    return;
                }
                _priceSelectedCommand = value;
                OnPropertyChanged(nameof(PriceSelectedCommand));
            }
        }

        ICommand _saveDocumentItemPriceCommand;
        /// <summary>
        /// Defines the SaveDocumentItemPriceCommand.
        /// Performs the  SaveDocumentItemPrice().
        /// </summary>
        public ICommand SaveDocumentItemPriceCommand
        {
            get
            {
                return _saveDocumentItemPriceCommand;
            }
            private set
            {
                if (object.Equals(_saveDocumentItemPriceCommand, value))
                {
                    return;
                }
                _saveDocumentItemPriceCommand = value;
                OnPropertyChanged(nameof(SaveDocumentItemPriceCommand));
            }
        }
        #endregion

        #region PRIVATE COMMAND METHODES
        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () =>
                {
                    await GoBack();
                });

                // Typed command: the list binding passes its SelectionChangedEventArgs as the
                // command parameter.
                PriceSelectedCommand = new Command<SelectionChangedEventArgs>(async (args) =>
                {
                    await PriceSelected(args);
                });

                SaveDocumentItemPriceCommand = new Command(async () =>
                {
                    await SaveDocumentItemPrice();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - {nameof(InitializeCommands)}: {ex.Message}.");
            }
        }
        #endregion  // PRIVATE COMMAND METHODES
        #endregion  // COMMANDS        
        #region !<--- PROPERITES --->!

        /// <summary>
        /// Working price item that saving sends back; manual Price input, list selection and
        /// initialization all overwrite it.
        /// </summary>
        stc_PriceItem lc_PriceItem;
        IXVOTRO.Models.Common.DocumentItemPricePickerPage.DocumentItemPricePickerModel prp_DocumentItemPricePickerModel;
        /// <summary>
        /// Gets/Sets the DocumentItemPicekerModel.
        /// This model is a collection of PriceEnginePriceItemModels.
        /// </summary>
        public IXVOTRO.Models.Common.DocumentItemPricePickerPage.DocumentItemPricePickerModel DocumentItemPricePickerModel
        {
            get
            {
                return prp_DocumentItemPricePickerModel;
            }

            set
            {
                if (object.Equals(prp_DocumentItemPricePickerModel, value))
                {
                    return;
                }
                prp_DocumentItemPricePickerModel = value;
                OnPropertyChanged("DocumentItemPricePickerModel");
            }
        }

        decimal prp_Price;
        /// <summary>
        /// Gets/Sets the  price of the picked document item price. 
        /// Changed on the KCK KeyBoard model manual input.
        /// </summary>
        public decimal Price
        {
            get
            {
                return prp_Price;
            }

            set
            {
                if (decimal.Equals(prp_Price, value))
                {
                    return;
                }
                // When the value differs, the working item is replaced by a cleared one carrying
                // only this price, no discount and a fixed name string, and the shared index is
                // set to -1 to mark it as not taken from the list. PriceSelected also assigns
                // Price, so this reset runs on list picks too, before the list-specific values are
                // written back.
                prp_Price = value;

                // Set the returned  document item price.
                lc_PriceItem.Clear();
                lc_PriceItem.Price = value;
                lc_PriceItem.Discount = default;                
                lc_PriceItem.Name = "Manuálne zadaná";
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = -1;
                OnPropertyChanged(nameof(Price));
            }
        }

        #endregion //PROPERTIES
        #region !<--- METHODS --->!
        #region !---> PUBLIC METHODS <---!
        #endregion

        #region !---> PRIVATE METHODS <---!

        /// <summary>
        /// Invoked on the selection change of the prices list view.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private async Task PriceSelected(SelectionChangedEventArgs args)
        {
            // IsRunning is shared with SaveDocumentItemPrice, so a selection arriving while
            // another selection or a save is in progress is dropped.
            if (IsRunning)
            {
                return;
            }

            try
            {
                IsRunning = true;
                // Clearing the selection leaves the price and the working item as they were; the
                // finally block still resets IsRunning.
                if (args.CurrentSelection == null || args.CurrentSelection.Count == 0) // unselected
                {
                    return;
                }

                PriceEnginePriceItemModel lc_PriceItem = new PriceEnginePriceItemModel();
                // This local is the picked list entry and hides the field of the same name; the
                // field is reached through "this." below.
                lc_PriceItem = (PriceEnginePriceItemModel)args.CurrentSelection[0];

                // Set the returned  document item price.                
                Price = lc_PriceItem.Price;

                // Find the PriceIndex on the picked price.
                _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.GetPriceIndex(lc_PriceItem.Price, lc_PriceItem.Discount);

                // Set the price item that will be returned on GoBack method.
                if (_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index == -1)
                {
                    // The engine found no entry with this price and discount, so the working item
                    // is rebuilt as a cleared item carrying the picked price and discount.
                    this.lc_PriceItem.Clear();
                    this.lc_PriceItem.Price = lc_PriceItem.Price;
                    this.lc_PriceItem.Discount = lc_PriceItem.Discount;
                }
                else
                {
                    // Otherwise the working item is taken from the engine's Prices at the found
                    // index, so its name and other fields come from the engine rather than from
                    // the list model.
                    this.lc_PriceItem = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.Prices[_AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index];
                }

                await Task.Delay(0);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - {nameof(PriceSelected)}: {ex.Message}.");
            }
            finally
            {
                IsRunning = false;
            }
        }

        /// <summary>
        /// Initialzte the Page.
        /// </summary>
        private void z_Initialize()
        {
            try
            {
                lc_PriceItem = default;
                // The list model is filled from the same shared features object that the rest of
                // this class reads and writes.
                DocumentItemPricePickerModel = new DocumentItemPricePickerModel();
                DocumentItemPricePickerModel.From_DocumentItemFeatures(_AppEngine.RunTimeData.DocumentItemPriceFeatures);
                // Order matters: Price is set before the working item, so the reset done by the
                // Price setter is replaced by the features' own PriceItem on the next line. The
                // setter runs only when the price differs from the starting 0; for 12.50 it runs
                // and leaves PriceSelected_Index at -1, for 0 it is skipped. Saving recomputes the
                // index either way.
                Price = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem.Price;
                lc_PriceItem = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceItem;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()} - {nameof(z_Initialize)}: {ex.Message}.");
            }
        }

        /// <summary>
        /// Invokes the SaveDocumentItemPrice command.
        /// </summary>
        /// <returns></returns>
        public async Task SaveDocumentItemPrice()
        {
            // Returns at once while a selection or an earlier save is still being processed.
            if (IsRunning)
            {
                return;
            }

            IsRunning = true;
            // The awaited Task.Run finishes once the message is sent and navigation is queued,
            // before GoBack has completed.
            await Task.Run(async () =>
            {
                try
                {
                    // The index is looked up again from the working item's price and discount,
                    // because Price setting or initialization can leave it at -1 even for a listed
                    // price; it stays -1 for a price the engine does not contain.
                    _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceSelected_Index = _AppEngine.RunTimeData.DocumentItemPriceFeatures.PriceEngine.GetPriceIndex(lc_PriceItem.Price, lc_PriceItem.Discount);

                    // Recipients get the working item before navigation starts; the messenger
                    // calls them on this worker thread.
                    WeakReferenceMessenger.Default.Send(new DocumentItemPricePickedMessage(lc_PriceItem));
                    // Navigation runs on the main thread because this body runs on a worker thread
                    // from Task.Run; the busy flag is cleared only once the page has gone back.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.GoBack(false);
                        IsRunning = false;
                    });
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{getClassName()} - {nameof(SaveDocumentItemPrice)}: {ex.Message}.");
                    // On failure no navigation is queued, so the busy flag has to be cleared here
                    // instead.
                    IsRunning = false;
                }
                await Task.Delay(0);
            }
            );
        }
        #endregion
        #endregion //METHODS

        public DocumentItemPricePickerViewModel()
        {
            try
            {
                // Commands are created before the page state is loaded; an exception from either
                // step is logged and leaves the object partly set up.
                InitializeCommands();

                z_Initialize();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{getClassName()}: Constructor {ex.Message}.");
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only marks the instance as disposed; repeated calls do nothing more.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
