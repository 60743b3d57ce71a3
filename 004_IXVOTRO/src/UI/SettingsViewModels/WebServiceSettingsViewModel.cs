/*
 * A view model for the web service settings screen. The constructor reads the IP address, user
 * name, password and SSL flag from the app configuration into bindable properties. Connect saves
 * those values back, clears runtime data, turns off demo mode if it is on, and asks the engine to
 * connect. The scan command reads a QR code with the camera, decodes it into the shared
 * QRCodeData, and copies the result into the properties. The QR page command copies the properties
 * into QRCodeData, encodes them, and opens the QR code page. The inherited IsRunning flag keeps
 * these operations from overlapping.
 */
using System;
using System.Diagnostics;

using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using Solletia.OBERON.Shared.Common;
using Solletia.Basic.Exceptions;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using IXVOTRO.Resources.Language;

namespace IXVOTRO.UI.SettingsViewModels
{
	public class WebServiceSettingsViewModel : BaseViewModel
	{
		/// <summary>
		/// Holds the raw text of the last scan. z_QRCodeScan empties it before each scan, so it
		/// stays empty when a scan is cancelled or fails.
		/// </summary>
		string lc_QRCodeString = string.Empty;

		private ICommand prp_BackCommand;
		public ICommand BackCommand
		{
			get { return prp_BackCommand; }
			private set
			{
				// Assigning the same command again raises no PropertyChanged.
				if (object.Equals(prp_BackCommand, value)) { return; }
				prp_BackCommand = value;
				OnPropertyChanged(nameof(BackCommand));
			}
		}

		private ICommand prp_ConnectCommand;
		public ICommand ConnectCommand
		{
			get { return prp_ConnectCommand; }
			private set
			{
				if (object.Equals(prp_ConnectCommand, value)) { return; }
				prp_ConnectCommand = value;
				OnPropertyChanged(nameof(ConnectCommand));
			}
		}

		private ICommand prp_ScanQRCodeCommand;
		public ICommand ScanQRCodeCommand
		{
			get { return prp_ScanQRCodeCommand; }
			private set
			{
				if (object.Equals(prp_ScanQRCodeCommand, value)) { return; }
				prp_ScanQRCodeCommand = value;
				OnPropertyChanged(nameof(ScanQRCodeCommand));
			}
		}

		private ICommand prp_OpenQRCodePageCommand;
		public ICommand OpenQRCodePageCommand
		{
			get { return prp_OpenQRCodePageCommand; }
			private set
			{
				if (object.Equals(prp_OpenQRCodePageCommand, value)) { return; }
				prp_OpenQRCodePageCommand = value;
				OnPropertyChanged(nameof(OpenQRCodePageCommand));
			}
		}


		/// <summary>
		/// Commands are created before the settings are read. If reading the configuration throws,
		/// the error is logged and any fields not yet assigned keep their defaults (null strings,
		/// false).
		/// </summary>
		public WebServiceSettingsViewModel() : base()
		{
			try
			{
				InitializeCommands();
				// Assigns backing fields directly, so no PropertyChanged is raised during
				// construction.
				prp_IPAddress = _AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.IPAddress;
				prp_UserName = _AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.UserName;
				prp_Password = _AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.UserPassword;
				prp_SSL = _AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.SSL;
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - WebServiceSettingsViewModel: Constructor {ex.Message}.");
			}
		}

		#region Properties
		private string prp_IPAddress;
		public string IPAddress
		{
			get { return prp_IPAddress; }
			set
			{
				// The comparison is ordinal and case-sensitive, so changing "admin" to "Admin"
				// counts as a change and notifies bindings.
				if (String.Equals(prp_IPAddress, value, StringComparison.Ordinal))
				{
					return;
				}
				prp_IPAddress = value;
				OnPropertyChanged(nameof(IPAddress));
			}
		}

		private string prp_UserName;
		public string UserName
		{
			get { return prp_UserName; }
			set
			{
				if (String.Equals(prp_UserName, value, StringComparison.Ordinal))
				{
					return;
				}
				prp_UserName = value;
				OnPropertyChanged(nameof(UserName));
			}
		}

		private string prp_Password;
		public string Password
		{
			get { return prp_Password; }
			set
			{
				if (String.Equals(prp_Password, value, StringComparison.Ordinal))
				{
					return;
				}
				prp_Password = value;
				OnPropertyChanged(nameof(Password));
			}
		}


		private bool prp_SSL;
		public bool SSL
		{
			get { return prp_SSL; }
			set
			{
				if (prp_SSL == value) { return; }
				prp_SSL = value;
				OnPropertyChanged(nameof(SSL));
			}
		}

		#endregion

		/// <summary>
		/// Each Command runs its async lambda without the caller awaiting it, so every target
		/// method catches and logs its own exceptions.
		/// </summary>
		private void InitializeCommands()
		{
			try
			{
				BackCommand = new Command(async () =>
				{
					await GoBack();
				});


				ConnectCommand = new Command(async () =>
				{
					await z_Connection();
				});

				ScanQRCodeCommand = new Command(async () =>
				{
					await z_QRCodeDecode();
				});

				OpenQRCodePageCommand = new Command(async () =>
				{
					await z_OpenQRCodePage();
				});

			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
			}
		}


		private async Task z_Connection()
		{
			// A second tap while an operation is running returns at once without doing anything.
			if (IsRunning)
			{
				return;
			}

			try
			{
				ZalvonoException lc_Exception = ZalvonoException.GetDefault();

				IsRunning = true;
				// Credentials are saved first. If saving fails, a popup is shown and the method
				// stops before runtime data is cleared or a connection is tried.
				lc_Exception = z_SaveUserCredentials();
				if (!lc_Exception.Result)
				{
					ShowErrorPopup(AppResources.msg_Title_ConnectToWebservice, lc_Exception);
					return;
				}

				_AppEngine.RunTimeData.Clear();

				// Demo mode is switched off and saved only when it is currently on.
				if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.DemoMode)
				{
					_AppEngine.AppConfigurationIXVOTRO.UserSettings.DemoMode = false;
					_AppEngine.AppConfigurationIXVOTRO.UserSettings.Save();
				}

				lc_Exception = await _AppEngine.Connect();
				if (!lc_Exception.Result)
				{
					ShowErrorPopup(AppResources.msg_Title_ConnectToWebservice, lc_Exception);
					return;
				}

				// The app returns to the root page only after a successful connect. On failure the
				// user stays on this page with an error popup.
				await _AppEngine.IXVOTRONavigation.Navigation.PopToRootAsync();
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Connect: {ex.Message}.");
			}
			finally
			{
				// Clears IsRunning on every exit path, including the early returns above.
				IsRunning = false;
			}
		}

		async Task z_QRCodeDecode()
		{
			if (IsRunning)
			{
				return;
			}

			// BeginInvokeOnMainThread queues the lambda and returns at once, so this Task.Run
			// finishes before scanning does. The inner finally is what clears IsRunning once the
			// scan and decode are over.
			await Task.Run(async () =>
			{
				try
				{
					Device.BeginInvokeOnMainThread(async () =>
					{
						try
						{
							ZalvonoException lc_Exception = null;



							lc_Exception = ZalvonoException.GetDefault();
							IsRunning = true;

							await z_QRCodeScan();

							// An empty string means nothing was read, so the fields stay
							// unchanged.
							if (!string.IsNullOrEmpty(lc_QRCodeString))
							{
								lc_Exception = _AppEngine.RunTimeData.QRCodeData.DecodeQRCodeData(lc_QRCodeString);
								if (!lc_Exception.Result)
								{
									ShowErrorPopup(AppResources.msg_Title_ConnectToWebservice, lc_Exception);
								}

								// Assigning through the public setters raises PropertyChanged, so
								// the bound input fields show the scanned values.
								IPAddress = _AppEngine.RunTimeData.QRCodeData.IPAddress;
								UserName = _AppEngine.RunTimeData.QRCodeData.UserName;
								Password = _AppEngine.RunTimeData.QRCodeData.Password;
								SSL = _AppEngine.RunTimeData.QRCodeData.IsSecure;
							}
						}
						catch (Exception ex)
						{
							_AppEngine.TrackError(ex, TraceEventType.Error, 1, $"{getClassName()} - z_QRCodeDecode: {ex.Message}.");
						}
						finally
						{
							IsRunning = false;
						}
					});
				}
				catch (Exception ex)
				{
					_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_QRCodeDecode: {ex.Message}.");
				}
				finally
				{
					IsRunning = false;
				}

				await Task.Delay(0);
			});
		}

		private async Task z_OpenQRCodePage()
		{
			if (IsRunning)
			{
				return;
			}

			await Task.Run(async () =>
			{
				try
				{
					ZalvonoException lc_Exception = ZalvonoException.GetDefault();

					IsRunning = true;

					// Uses the values currently on screen, which may not be saved yet. Nothing is
					// written to the configuration here.
					_AppEngine.RunTimeData.QRCodeData.IPAddress = IPAddress;
					_AppEngine.RunTimeData.QRCodeData.UserName = UserName;
					_AppEngine.RunTimeData.QRCodeData.Password = Password;
					_AppEngine.RunTimeData.QRCodeData.IsSecure = SSL;

					lc_Exception = _AppEngine.RunTimeData.QRCodeData.EncryptDataToQRCode();
					if (!lc_Exception.Result)
					{
						ShowErrorPopup(lc_Exception);
						return;
					}

					await Task.Delay(_AppEngine.CONST_BUSYINDICATOR_WAITINGTIME);

					// Navigation is queued onto the main thread after the engine's busy-indicator
					// delay.
					Device.BeginInvokeOnMainThread(async () =>
					{
						await _AppEngine.IXVOTRONavigation.GoPage(IXVOTRO.AppEngine.AppNavigation.enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings_QRCode, false);
					});
				}
				catch (Exception ex)
				{
					_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Connect: {ex.Message}.");
				}
				finally
				{
					IsRunning = false;
				}

				await Task.Delay(0);
			});
		}

		/// <summary>
		/// Reports the outcome through the returned object instead of throwing. Result is set to
		/// true after a successful save. On an exception the error is logged and a new object
		/// carrying the exception message is returned, which z_Connection checks.
		/// </summary>
		private ZalvonoException z_SaveUserCredentials()
		{
			ZalvonoException lc_Exception = ZalvonoException.GetDefault();

			try
			{
				_AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.IPAddress = IPAddress;
				_AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.UserName = UserName;
				_AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.UserPassword = Password;
				_AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.SSL = SSL;
				_AppEngine.AppConfigurationIXVOTRO.WebServiceSettings.Save();

				lc_Exception.Result = true;
				return lc_Exception;
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_SaveUserCredentials: {ex.Message}.");
				lc_Exception = ZalvonoException.Get("Chyba pri uložení prihlasovacích údajov. '" + ex.Message + "'");
				return lc_Exception;
			}
		}

		async Task z_QRCodeScan()
		{
			try
			{
				// Clears QRCodeData and the previous scan text, so leftovers from an earlier scan
				// or from z_OpenQRCodePage cannot be decoded again.
				_AppEngine.RunTimeData.QRCodeData.Clear();
				lc_QRCodeString = string.Empty;

				// Limits recognition to QR codes. TryHarder makes ZXing spend more effort on each
				// image.
				var lc_Options = new MobileBarcodeScanningOptions
				{
					PossibleFormats = new System.Collections.Generic.List<BarcodeFormat>
					{
						BarcodeFormat.QR_CODE
					},
					TryHarder = true,
				};

				var lc_Scanner = new MobileBarcodeScanner
				{
					CancelButtonText = "Spať",
				};
				lc_Scanner.AutoFocus();

				// Scan returns null when the user cancels. In that case lc_QRCodeString stays
				// empty and the device does not vibrate.
				Result lc_Result = await lc_Scanner.Scan(lc_Options);
				if (lc_Result != null)
				{
					lc_QRCodeString = lc_Result.ToString();
					_AppEngine.ThisDevice.Vibrate();
				}

				await Task.Delay(0);
			}
			catch (Exception ex)
			{
				// After an exception the scan text stays empty, so z_QRCodeDecode skips decoding.
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_ScanQRCode: {ex.Message}.");
			}
		}
	}
}
