/*
 * Keeps the app's own version, read live from Xamarin.Essentials version tracking, next to the
 * server and interface versions and dates that From copies in from a service version object.
 */
using Solletia.Basic;
using System;
using System.Diagnostics;
using Xamarin.Essentials;

namespace IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses
{
	public class ServiceVersionInfo : BaseFeatures
	{
		public ServiceVersionInfo(AppEngine u_AppEngine) : base(u_AppEngine) { }

		/// <summary>
		/// Získa verziu ASTONu
		/// </summary>
		public string IXVOTROCurrentVersion
		{
			get => VersionTracking.CurrentVersion;
		}

		/// <summary>
		/// Verzia OBERONu
		/// </summary>
		public string OBERONVersion { get; set; }

		public DateTime OBERONVersionDate { get; set; }

		/// <summary>
		/// Verzia interface
		/// </summary>
		public string InterfaceVersion { get; set; }

		/// <summary>
		/// Datum verzie interface
		/// </summary>
		public DateTime InterfaceDateChange { get; set; }

		public void From(OBERONServiceGen2.Version u_VersionInfo)
		{
			try
			{
				this.OBERONVersion = u_VersionInfo.OBERONVersion;
				this.InterfaceVersion = u_VersionInfo.ApiVersion;

				// Each date has its own empty catch, so a bad or null date leaves that property at
				// its previous value without stopping the other date.
				try
				{
					// A value of at most 10 characters, such as a full day.month.year date, is
					// parsed exactly. Anything longer goes through SOAP conversion as UTC.
					if (u_VersionInfo.ReleaseDate.Length < 11)
					{
						this.InterfaceDateChange = DateTime.ParseExact(u_VersionInfo.ReleaseDate, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
					}
					else
					{
						this.InterfaceDateChange = DateAndTime.Convert_DateTime_FromSOAP(u_VersionInfo.ReleaseDate, isUTC: true);
					}
				}
				catch (Exception) { }

				try
				{
					this.OBERONVersionDate = DateAndTime.Convert_DateTime_FromSOAP(u_VersionInfo.OBERONReleaseDate, isUTC: true);
				}
				catch (Exception) { }
			}
			catch (Exception ex)
			{
				this._AppEngine.TrackError(ex, TraceEventType.Error, 2, "Convert - VersionInfo: " + ex.Message + ".");
			}
		}
	}
}
