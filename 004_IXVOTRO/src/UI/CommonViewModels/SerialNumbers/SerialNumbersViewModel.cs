/*
 * Keeps the editable list of serial numbers for one document item and checks their summed amount
 * against the stock card amount. Entries arrive from the hardware scanner and from
 * SerialNumberEditMessage, which the edit page and the scan handler both send. Every add, edit and
 * delete goes through z_AddSerialNumber or z_DeleteSerialNumber, and these then raise the summary
 * properties. The shared SerialNumberFeatures.SerialNumber_Selected decides whether an incoming
 * value is added or replaces the entry being edited. Saving converts the models to items,
 * navigates back and broadcasts them in a SaveSerialNumberItemMessage.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Messages.Common.SerialNumbers;
using IXVOTRO.Messages.HardwareScanner;
using IXVOTRO.Models.Common.SerialNumbers;
using IXVOTRO.Resources.Language;
using IXVOTRO.UI.CommonPages.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Shared.Stock;
using Solletia.OBERON.Stock.SerialNumbers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.SerialNumbers
{
	public class SerialNumbersViewModel : BaseViewModel, IDisposable,
		CommunityToolkit.Mvvm.Messaging.IRecipient<HardwareScannerCodeScannedMessage>, CommunityToolkit.Mvvm.Messaging.IRecipient<SerialNumberEditMessage>
	{
		#region Commands

		/// <summary>
		/// Scanner codes reach z_BarcodeScanned only while the view model is registered, which
		/// happens between OnAppearing and OnDisappearing.
		/// </summary>
		void CommunityToolkit.Mvvm.Messaging.IRecipient<HardwareScannerCodeScannedMessage>.Receive(HardwareScannerCodeScannedMessage Barcode)
		{
			z_BarcodeScanned(Barcode.Value);
		}

		/// <summary>
		/// Results from the edit page and from outgoing scans both arrive as this message and go
		/// through z_AddSerialNumber. The returned ZalvonoException is dropped here, so a rejected
		/// value produces no popup on this path.
		/// </summary>
		void CommunityToolkit.Mvvm.Messaging.IRecipient<SerialNumberEditMessage>.Receive(SerialNumberEditMessage SerialNumber)
		{
			z_AddSerialNumber(SerialNumber.Value);
		}

		/// <summary>
		/// Each command setter returns early on an equal value, so PropertyChanged is raised only
		/// for a real change.
		/// </summary>
		public ICommand BackCommand
		{
			get => _BackCommand;
			private set
			{
				if (Equals(_BackCommand, value))
					return;

				_BackCommand = value;
				OnPropertyChanged(nameof(BackCommand));
			}
		}
		public ICommand SaveSerialNumbersCommand
		{
			get => _SaveSerialNumbersCommand;
			private set
			{
				if (Equals(_SaveSerialNumbersCommand, value))
					return;

				_SaveSerialNumbersCommand = value;
				OnPropertyChanged(nameof(SaveSerialNumbersCommand));
			}
		}
		public ICommand DeleteItemCommand
		{
			get => _DeleteItemCommand;
			private set
			{
				if (Equals(_DeleteItemCommand, value))
					return;

				_DeleteItemCommand = value;
				OnPropertyChanged(nameof(DeleteItemCommand));
			}
		}
		public ICommand EditItemCommand
		{
			get => _EditItemCommand;
			private set
			{
				if (Equals(_EditItemCommand, value))
					return;

				_EditItemCommand = value;
				OnPropertyChanged(nameof(EditItemCommand));
			}
		}
		public ICommand NewSerialNumberCommand
		{
			get => _NewSerialNumberCommand;
			private set
			{
				if (Equals(_NewSerialNumberCommand, value))
					return;

				_NewSerialNumberCommand = value;
				OnPropertyChanged(nameof(NewSerialNumberCommand));
			}
		}
		#endregion
		/// <summary>
		/// Kept so the previous picker page can be disposed before a new one is pushed, and again
		/// in Dispose.
		/// </summary>
		SerialNumberAvailableListPage tmp_SerialNumberAvailableListPage;
		/// <summary>
		/// The caller's list is kept as given and is handed to SerialNumberAvailableListPage for
		/// Expenditure documents.
		/// </summary>
		private List<SerialNumber> SerialNumberList;
		private bool disposedValue;

		/// <summary>
		/// Commands are built first, so the bindings have them even if a later step throws. Any
		/// exception is only logged, which can leave the collection or StockCardModel unset.
		/// </summary>
		public SerialNumbersViewModel(List<SerialNumber> u_SerialNumberList, List<SerialNumberItem> u_SerialNumberItemList, MovementDocument_Type.enm_MovementTypes u_MovementType, decimal u_Amount)
		{
			try
			{
				InitializeCommands();
				MovementType = u_MovementType;
				SerialNumberList = u_SerialNumberList;
				AmountDocumentItem = u_Amount;

				if (SerialNumberModels == null)
				{
					SerialNumberModels = new ObservableCollection<SerialNumberModel>();
				}

				if (SerialNumberModels.Count > 0)
				{
					SerialNumberModels.Clear();
				}

				// A null item list gives an empty collection, not an exception.
				foreach (SerialNumberItem tmp_SerialNumberItem in u_SerialNumberItemList ?? Enumerable.Empty<SerialNumberItem>())
				{
					SerialNumberModel tmp_SerialNumberModel = new SerialNumberModel();
					tmp_SerialNumberModel.From_SerialNumber(tmp_SerialNumberItem);
					SerialNumberModels.Add(tmp_SerialNumberModel);
				}

				// Needs StockCardsFeatures.StockCard_Selected to be set already, because the stock
				// card model is built from it.
				LoadProperties(u_Amount);

			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - SerialNumbersViewModel Constructor: {exc.Message}.");
			}
		}

		public ObservableCollection<SerialNumberModel> SerialNumberModels
		{
			get => prp_SerialNumberModels;
			// Replacing the whole collection raises every derived summary as well. Changes inside
			// the collection are announced through Properties_update.
			set
			{
				if (Equals(SerialNumberModels, value))
					return;

				prp_SerialNumberModels = value;

				OnPropertyChanged(nameof(SerialNumber_Count));
				OnPropertyChanged(nameof(SerialNumbersAmount));
				OnPropertyChanged(nameof(SerialNumberAmount));
				OnPropertyChanged(nameof(SerialNumbersAmountEqual));
				OnPropertyChanged(nameof(SerialNumbersNeedToAdd));
				OnPropertyChanged(nameof(SerialNumberModels));
			}
		}
		public string SerialNumber_Count
		{
			get
			{
				// For example, with three entries this gives the localized label followed by
				// "[3]".
				return $"{AppResources.lbl_SerialNumbers} [{SerialNumberModels.Count.ToString()}]";
			}
		}

		public string SerialNumberAmount
		{
			get
			{
				try
				{
					return $"{SerialNumbersAmount.ToString()}";
				}
				catch (Exception)
				{

				}
				return $"{SerialNumbersAmount.ToString()}";
			}
		}
		/// <summary>
		/// The amount required by the stock card model. It is compared with SerialNumbersAmount.
		/// </summary>
		public string Amount
		{
			get
			{
				return $"{StockCardModel.Amount}";
			}
		}
		public StockCardSerialNumberModel StockCardModel
		{
			get => prp_StockCardModel;
			set
			{
				// Reassigning the same instance raises nothing.
				if (Equals(StockCardModel, value))
				{
					return;
				}

				prp_StockCardModel = value;

				OnPropertyChanged(nameof(Amount));
				OnPropertyChanged(nameof(SerialNumbersAmountEqual));
				OnPropertyChanged(nameof(SerialNumbersNeedToAdd));
				OnPropertyChanged(nameof(StockCardModel));
			}
		}
		/// <summary>
		/// Returns the first color only when the summed entry amounts exactly equal
		/// StockCardModel.Amount, and the second one otherwise, both below and above it.
		/// </summary>
		public Color SerialNumbersAmountEqual
		{
			get
			{
				if (SerialNumbersAmount == StockCardModel.Amount)
				{
					return Color.FromHex("519A25");
				}
				else
					return Color.FromHex("BE4646");
			}
		}
		/// <summary>
		/// Sum of the Amount of every entry. A null collection gives zero. If an exception occurs,
		/// the partial sum reached so far is returned.
		/// </summary>
		public decimal SerialNumbersAmount
		{
			get
			{
				decimal tmp_Amount = default;
				try
				{
					foreach (SerialNumberModel tmp_SerialNumberModel in SerialNumberModels ?? Enumerable.Empty<SerialNumberModel>())
					{
						tmp_Amount = tmp_Amount + tmp_SerialNumberModel.Amount;
					}

					return tmp_Amount;
				}
				catch (Exception)
				{

				}
				return tmp_Amount;
			}
		}
		/// <summary>
		/// Remaining amount to cover, stock card amount minus entry sum. For example, 5 - 3 = 2.
		/// The result is negative when the entries exceed the card amount. If the computation
		/// throws, for example when StockCardModel is null, the method returns 1.
		/// </summary>
		public decimal SerialNumbersNeedToAdd
		{
			get
			{
				decimal tmp_return = decimal.One;
				try
				{
					tmp_return = (StockCardModel.Amount) - (SerialNumbersAmount);
				}
				catch (Exception)
				{

				}
				return tmp_return;
			}
		}
		/// <summary>
		/// True only for Expenditure documents. These pick existing serial numbers instead of
		/// typing new ones.
		/// </summary>
		public bool ShowAvailableSerialNumbers
		{
			get
			{
				try
				{
					if (MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
					{
						return true;
					}
					else
						return false;
				}
				catch (Exception)
				{

				}
				return false;
			}
		}
		#region Private Methods

		private void InitializeCommands()
		{
			try
			{
				// Each command starts an async lambda. Exceptions inside the handlers are caught
				// by the handlers themselves and not by this try block.
				BackCommand = new Command(async () =>
				{
					await Application.Current.MainPage.Navigation.PopAsync();
				});

				DeleteItemCommand = new Command<SerialNumberModel>(async (SerialNumberModel) =>
				{
					await SerialNumberDelete(SerialNumberModel);
				});

				EditItemCommand = new Command<SerialNumberModel>(async (SerialNumberModel) =>
				{
					await SerialNumberEdit(SerialNumberModel);
				});

				NewSerialNumberCommand = new Command(async () =>
				{
					await SerialNumberNew();
				});

				SaveSerialNumbersCommand = new Command(async () =>
				   {
					   await SaveSerialNumbers();
				   });
			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {exc.Message}.");
			}
		}

		/// <summary>
		/// The conversion runs before any navigation. A failed conversion leaves the user on this
		/// page with an error popup and sends no message.
		/// </summary>
		private async Task SaveSerialNumbers()
		{
			ZalvonoException tmp_Exception = ZalvonoException.GetDefault();
			try
			{
				List<SerialNumberItem> tmp_SerialNumberList = new List<SerialNumberItem>();

				tmp_Exception = _AppEngine.RunTimeData.SerialNumberFeatures.ConvertModelsToSerialNumberItem(SerialNumberModels.ToList(), ref tmp_SerialNumberList);

				if (!tmp_Exception.Result)
				{
					ShowErrorPopup(tmp_Exception);
					return;
				}
				// Navigates back first and only then publishes the converted items to whoever
				// consumes SaveSerialNumberItemMessage.
				await _AppEngine.IXVOTRONavigation.GoBack(true);

				WeakReferenceMessenger.Default.Send(new SaveSerialNumberItemMessage(tmp_SerialNumberList));

			}
			catch (Exception Exc)
			{
				_AppEngine.TrackError(Exc, TraceEventType.Error, 1, $"{getClassName()} - SaveSerialNumbers error: {Exc.Message}.");
			}
		}

		/// <summary>
		/// Runs only on Android and ignores empty codes. Clearing SerialNumber_Selected makes the
		/// scanned value count as an addition rather than an edit of a previously opened entry.
		/// Movement types other than Communicate and Expenditure are ignored.
		/// </summary>
		private async void z_BarcodeScanned(string u_barcode)
		{
			ZalvonoException tmp_Exception = ZalvonoException.GetDefault();
			try
			{
				if (Device.RuntimePlatform != Device.Android)
				{
					return;
				}

				if (string.IsNullOrEmpty(u_barcode))
				{
					return;
				}

				if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected != null)
				{
					_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = null;
				}

				// For a Communicate document, each scan adds one piece of that serial number
				// directly. On failure, an error popup is shown.
				if (MovementType == MovementDocument_Type.enm_MovementTypes.Communicate)
				{
					SerialNumber mySerialNumber = new SerialNumber()
					{
						Number = u_barcode,
						Amount = decimal.One
					};

					tmp_Exception = z_AddSerialNumber(mySerialNumber);

					if (!tmp_Exception.Result)
					{
						ShowErrorPopup(tmp_Exception);
						return;
					}
				}

				else if (MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
				{
					SerialNumber mySerialNumber = null;
					// Case-insensitive lookup. FirstOrDefault returns null when there is no match,
					// and IndexOf(null) then gives -1.
					int tmp_index = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == u_barcode.ToLower()).FirstOrDefault());

					// For a number that is already listed, the message carries the existing amount
					// plus one.
					if (tmp_index >= 0)
					{
						mySerialNumber = new SerialNumber()
						{
							Amount = SerialNumberModels[tmp_index].Amount + decimal.One,
							Number = SerialNumberModels[tmp_index].SerialNumber
						};
					}
					else
					{
						// The alert must run on the main thread. The completion source hands its
						// answer back to this method.
						TaskCompletionSource<bool> tmp_Tcs = new TaskCompletionSource<bool>();
						Device.BeginInvokeOnMainThread(async () =>
						{
							try
							{
								bool result = await Application.Current.MainPage.DisplayAlert($"IXVOTRO", $"Sériové číslo '{u_barcode}' nie je v evidencii (nebolo zaevidované). Pokračovať ?", AppResources.lbl_YES, AppResources.lbl_NO);
								tmp_Tcs.SetResult(result);
							}
							finally
							{
								// TrySetResult does nothing once SetResult has run. If the alert
								// throws, the awaiting code receives false instead of waiting
								// forever.
								tmp_Tcs.TrySetResult(false);
							}
						});
						bool result = await tmp_Tcs.Task;
						// If the user confirms an unknown number, the entry takes the amount still
						// missing, but at least 1. For example, with a card amount of 5 and a sum
						// of 3 the entry gets 2, and with a sum of 5 it gets 1.
						if (result)
						{
							mySerialNumber = new SerialNumber()
							{
								Amount = SerialNumbersNeedToAdd,
								Number = u_barcode
							};
							if (mySerialNumber.Amount <= decimal.Zero)
							{
								mySerialNumber.Amount = decimal.One;
							}
						}
					}

					// Routed through the messenger to this view model's own
					// SerialNumberEditMessage receiver. If the user declined the alert, the value
					// is null, and z_AddSerialNumber rejects it without changing the list.
					WeakReferenceMessenger.Default.Send(new SerialNumberEditMessage(mySerialNumber));
				}


			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - z_BarcodeScanned: {exc.Message}.");
			}
		}

		/// <summary>
		/// Returns a ZalvonoException whose Result is true on success. Errors, including a null
		/// SerialNumber on an entry, which makes ToLower throw, are logged and returned as a
		/// failure and never rethrown.
		/// </summary>
		private ZalvonoException z_AddSerialNumber(SerialNumber u_SerialNumber)
		{
			ZalvonoException tmp_Exception = ZalvonoException.GetDefault();
			try
			{
				if (u_SerialNumber == null)
				{
					return ZalvonoException.Get($"Chyba pri vytvorení nového sériového čísla. Objekt sériového čísla je prázdny.",
						1, ZalvonoException.enm_ExceptionTypes.Other, null);
				}

				// No entry is selected, so this is an addition: amounts for the same number,
				// compared case-insensitively, are merged into one entry.
				if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected == null)
				{

					int tmp_index = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == u_SerialNumber.Number.ToLower()).FirstOrDefault());

					if (tmp_index >= 0)
					{
						// The matched entry is replaced by a new model whose amount is the sum of
						// both and whose dates come from the old entry. The indexer assignment
						// raises a Replace notification on the collection.
						SerialNumberModel mySerialNumberModel = new SerialNumberModel()
						{
							Amount = SerialNumberModels[tmp_index].Amount + u_SerialNumber.Amount,
							SerialNumber = u_SerialNumber.Number,
							Date_Production = SerialNumberModels[tmp_index].Date_Production,
							Date_Warranted_In = SerialNumberModels[tmp_index].Date_Warranted_In,
							Date_Warranted_Out = SerialNumberModels[tmp_index].Date_Warranted_Out
						};

						SerialNumberModels[tmp_index] = mySerialNumberModel;
					}
					else
					{
						SerialNumberModel myAddSerialNumberModel = new SerialNumberModel()
						{
							SerialNumber = u_SerialNumber.Number,
							Amount = u_SerialNumber.Amount,
							Date_Production = u_SerialNumber.DateProduction,
							Date_Warranted_In = u_SerialNumber.DateWarrantedIn,
							Date_Warranted_Out = u_SerialNumber.DateWarrantedOut
						};

						// Inserts before the first entry whose number sorts after the new one, so
						// a list that is already ascending stays ascending. For example, with
						// "A10" and "A30", adding "A20" inserts it at index 1. When no entry sorts
						// after it, the new entry is appended below.
						for (int i = 0; i < SerialNumberModels.Count; i++)
						{
							if (SerialNumberModels[i].SerialNumber.CompareTo(myAddSerialNumberModel.SerialNumber) > 0)
							{
								SerialNumberModels.Insert(i, myAddSerialNumberModel);
								myAddSerialNumberModel = null;
								break;
							}
						}

						if (myAddSerialNumberModel != null)
						{
							SerialNumberModels.Add(myAddSerialNumberModel);
						}
					}
				}
				else
				{
					// An entry is selected, so this is an edit. The entry is found by the original
					// number of the selected entry, because the incoming value may carry a changed
					// number. If nothing matches, nothing changes, but the method still reports
					// success.
					int tmp_index = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == _AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected.Number.ToLower()).FirstOrDefault());

					if (tmp_index >= 0)
					{
						// The fields are overwritten in place on the existing model. The
						// collection itself raises no Replace notification here.
						SerialNumberModels[tmp_index].Amount = u_SerialNumber.Amount;
						SerialNumberModels[tmp_index].SerialNumber = u_SerialNumber.Number;
						SerialNumberModels[tmp_index].Date_Production = u_SerialNumber.DateProduction;
						SerialNumberModels[tmp_index].Date_Warranted_In = u_SerialNumber.DateWarrantedIn;
						SerialNumberModels[tmp_index].Date_Warranted_Out = u_SerialNumber.DateWarrantedOut;
					}
				}
				Properties_update();
				tmp_Exception.Result = true;
				return tmp_Exception;
			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - z_AddSerialNumber: {exc.Message}.");
				tmp_Exception = ZalvonoException.Get($"Chyba pri vytvorení nového sériového čísla. " + exc.Message,
					1, ZalvonoException.enm_ExceptionTypes.Other, null);
			}

			return tmp_Exception;
		}

		/// <summary>
		/// Removes the first case-insensitive match. An unknown number leaves the list unchanged
		/// and still reports success.
		/// </summary>
		private ZalvonoException z_DeleteSerialNumber(string u_SerialNumber)
		{
			ZalvonoException tmp_Exception = ZalvonoException.GetDefault();
			try
			{
				int tmp_index = SerialNumberModels.IndexOf(SerialNumberModels.Where(SerialNumberModel => SerialNumberModel.SerialNumber.ToLower() == u_SerialNumber.ToLower()).FirstOrDefault());

				if (tmp_index >= 0)
				{
					SerialNumberModels.RemoveAt(tmp_index);

				}

				Properties_update();
				tmp_Exception.Result = true;
				return tmp_Exception;
			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - z_DeleteSerialNumber: {exc.Message}.");
				tmp_Exception = ZalvonoException.Get($"Chyba pri vymazaní sériového čísla. " + exc.Message,
					1, ZalvonoException.enm_ExceptionTypes.Other, null);
			}
			return tmp_Exception;
		}

		private void LoadProperties(decimal u_Amount)
		{
			try
			{
				// Assigning through the property raises Amount and the comparison properties.
				// FromStockCard then fills that same instance in place.
				StockCardModel = new StockCardSerialNumberModel();

				StockCardModel.FromStockCard(_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected, u_Amount);

			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - LoadProperties: {exc.Message}.");
			}
		}

		/// <summary>
		/// IsRunning blocks repeated taps on the delete, edit and new commands while the
		/// confirmation is open. The finally block always resets it, even on the early return for a
		/// null item.
		/// </summary>
		private async Task SerialNumberDelete(SerialNumberModel u_SerialNumberModel)
		{
			if (IsRunning)
				return;
			try
			{
				ZalvonoException tmp_Exception = ZalvonoException.GetDefault();
				IsRunning = true;
				if (u_SerialNumberModel == null)
				{
					return;
				}
				// Same main-thread alert pattern as in z_BarcodeScanned. A failing alert gives the
				// result false, so nothing is deleted.
				TaskCompletionSource<bool> tmp_Tcs = new TaskCompletionSource<bool>();
				Device.BeginInvokeOnMainThread(async () =>
				{
					try
					{
						bool result = await Application.Current.MainPage.DisplayAlert($"IXVOTRO", $"Vymazať sériové číslo '{u_SerialNumberModel.SerialNumber}' ?", AppResources.lbl_YES, AppResources.lbl_NO);
						tmp_Tcs.SetResult(result);
					}
					finally
					{
						tmp_Tcs.TrySetResult(false);
					}
				});
				bool result = await tmp_Tcs.Task;
				if (result)
				{
					tmp_Exception = z_DeleteSerialNumber(u_SerialNumberModel.SerialNumber);
					if (!tmp_Exception.Result)
					{
						ShowErrorPopup(tmp_Exception);
						return;
					}
				}

				await Task.Delay(0);
			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - SerialNumberDelete: {exc.Message}.");
			}
			finally
			{
				IsRunning = false;
			}
		}

		private async Task SerialNumberEdit(SerialNumberModel u_SerialNumberModel)
		{
			if (IsRunning)
				return;
			try
			{
				IsRunning = true;
				if (u_SerialNumberModel == null)
				{
					return;
				}

				// Storing the entry as SerialNumber_Selected tells the edit page what to show. It
				// also makes the returning SerialNumberEditMessage overwrite this entry instead of
				// adding a new one.
				_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = _AppEngine.RunTimeData.SerialNumberFeatures.ConvertToSerialNumberFromModel(u_SerialNumberModel);
				await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.SerialNumberEditPage, true);

			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - SerialNumberEdit: {exc.Message}.");
			}
			finally
			{
				IsRunning = false;
			}
		}

		private async Task SerialNumberNew()
		{
			if (IsRunning)
				return;
			try
			{
				IsRunning = true;
				// Cleared so that the value created next is treated by z_AddSerialNumber as an
				// addition.
				if (_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected != null)
				{
					_AppEngine.RunTimeData.SerialNumberFeatures.SerialNumber_Selected = null;
				}


				if (MovementType == MovementDocument_Type.enm_MovementTypes.Communicate)
				{
					await _AppEngine.IXVOTRONavigation.GoPage(AppNavigation.enm_IXVOTRO_PageNumbers.SerialNumberEditPage, true);
				}
				else if (MovementType == MovementDocument_Type.enm_MovementTypes.Expenditure)
				{
					// Only one picker page is kept. The previous one is disposed before it is
					// replaced.
					if (tmp_SerialNumberAvailableListPage != null)
					{
						tmp_SerialNumberAvailableListPage.Dispose();
						tmp_SerialNumberAvailableListPage = null;
					}
					// The picker receives the caller's full list and the amount still missing,
					// computed at this moment.
					tmp_SerialNumberAvailableListPage = new SerialNumberAvailableListPage(SerialNumberList, SerialNumbersNeedToAdd);
					await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_SerialNumberAvailableListPage, false);
				}
			}
			catch (Exception exc)
			{
				_AppEngine.TrackError(exc, TraceEventType.Error, 3, $"{getClassName()} - SerialNumberNew: {exc.Message}.");
			}
			finally
			{
				IsRunning = false;
			}
		}

		/// <summary>
		/// Raises the count, sum text and color after in-place changes to the collection. Any
		/// exception from the handlers is swallowed.
		/// </summary>
		private void Properties_update()
		{
			try
			{
				OnPropertyChanged(nameof(SerialNumberAmount));
				OnPropertyChanged(nameof(SerialNumber_Count));
				OnPropertyChanged(nameof(SerialNumbersAmountEqual));
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Registers for both message types. OnDisappearing unregisters only the scanner, so edit
		/// results sent while the edit page covers this one still arrive. Dispose removes all
		/// registrations.
		/// </summary>
		internal void OnAppearing()
		{
			WeakReferenceMessenger.Default.Register<HardwareScannerCodeScannedMessage>(this);
			WeakReferenceMessenger.Default.Register<SerialNumberEditMessage>(this);
		}

		internal void OnDisappearing()
		{
			WeakReferenceMessenger.Default.Unregister<HardwareScannerCodeScannedMessage>(this);
		}
		#endregion

		#region IDispose member
		private ObservableCollection<SerialNumberModel> prp_SerialNumberModels;
		/// <summary>
		/// Set from the constructor's amount, which is also passed on to the stock card model.
		/// </summary>
		private decimal AmountDocumentItem;
		private MovementDocument_Type.enm_MovementTypes MovementType;
		private StockCardSerialNumberModel prp_StockCardModel;
		private ICommand _BackCommand;
		private ICommand _SaveSerialNumbersCommand;
		private ICommand _DeleteItemCommand;
		private ICommand _EditItemCommand;
		private ICommand _NewSerialNumberCommand;

		/// <summary>
		/// Standard dispose pattern. Unregistering and disposing the picker page happen only once
		/// and only when called from Dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					WeakReferenceMessenger.Default.UnregisterAll(this);
					if (tmp_SerialNumberAvailableListPage != null)
					{
						tmp_SerialNumberAvailableListPage.Dispose();
						tmp_SerialNumberAvailableListPage = null;
					}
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
