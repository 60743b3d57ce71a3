/*
 * Backs the About page. The constructor reads the IXVOTRO version and release date, the minimum
 * web service version date and the device identifier once. It builds a VersionInfoModel over
 * AppEngine.RunTimeData for the version values. These are exposed as getter-only properties that
 * never raise change notifications, so the values stay as they were at creation. The commands go
 * back or open the publisher page or the online help in the system browser.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using IXVOTRO.Models.Common.VersionInfo;

namespace IXVOTRO.UI.SettingsViewModels
{
	/// <summary>
	/// O aplikácii: verzia a dátum vydania IXVOTRO, minimálna verzia webovej služby, vydavateľ,
	/// online príručka a identifikátor zariadenia (AboutPage).
	/// </summary>
	public class AboutViewModel : BaseViewModel
	{
		/// <summary>
		/// UrlSolletiaCommand opens the first address and UrlSolletiaHelpCommand the second.
		/// </summary>
		const string c_URL_Publisher = "https://vendor.example/";
		const string c_URL_Help = "https://vendor.example/mobile-solutions/ixvotro/";

		public AboutViewModel() : base()
		{
			try
			{
				// Commands are created before the version data is read, so they exist even if a
				// later step throws. Any property after the failing step stays null.
				InitializeCommands();

				VersionInfoModel lc_VersionInfo = new VersionInfoModel(_AppEngine.RunTimeData);
				prp_IXVOTROCurrentVersion = lc_VersionInfo.IxvotroVersion;
				prp_IXVOTROCurrentVersionDate = lc_VersionInfo.IxvotroVersionReleaseDate;
				prp_MinimumIxvotroWebServiceVersionReleaseDate = lc_VersionInfo.MinimumIxvotroWebServiceVersionReleaseDate;
				prp_IDDevice = _AppEngine.ThisDevice.DeviceIdentifier;
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - AboutViewModel: Constructor {ex.Message}.");
			}
		}

		#region Commands
		public ICommand BackCommand { get; private set; }
		public ICommand UrlSolletiaCommand { get; private set; }
		public ICommand UrlSolletiaHelpCommand { get; private set; }
		#endregion

		#region Properties
		private string prp_IXVOTROCurrentVersion;
		public string IXVOTROCurrentVersion
		{
			get { return prp_IXVOTROCurrentVersion; }
		}

		private string prp_IXVOTROCurrentVersionDate;
		public string IXVOTROCurrentVersionDate
		{
			get { return prp_IXVOTROCurrentVersionDate; }
		}

		private string prp_MinimumIxvotroWebServiceVersionReleaseDate;
		public string MinimumIxvotroWebServiceVersionReleaseDate
		{
			get { return prp_MinimumIxvotroWebServiceVersionReleaseDate; }
		}

		private string prp_IDDevice;
		public string IDDevice
		{
			get { return prp_IDDevice; }
		}
		#endregion

		private void InitializeCommands()
		{
			// Each Command wraps an async lambda, so Execute returns before the navigation or the
			// browser launch finishes.
			BackCommand = new Command(async () => await GoBack());
			UrlSolletiaCommand = new Command(async () => await z_OpenUrl(c_URL_Publisher));
			UrlSolletiaHelpCommand = new Command(async () => await z_OpenUrl(c_URL_Help));
		}

		/// <summary>
		/// Otvorí stránku v prehliadači; chyba (žiadny prehliadač) sa len zapíše.
		/// </summary>
		async Task z_OpenUrl(string u_URL)
		{
			// While the base class's IsRunning flag is set, the request is silently ignored.
			if (IsRunning) { return; }

			try
			{
				// SystemPreferred uses the platform's in-app browser where one exists, and Show
				// displays the page title.
				await Browser.OpenAsync(u_URL, new BrowserLaunchOptions
				{
					LaunchMode = BrowserLaunchMode.SystemPreferred,
					TitleMode = BrowserTitleMode.Show
				});
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_OpenUrl: {ex.Message}.");
			}
		}
	}
}
