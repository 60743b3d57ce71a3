/*
 * Collects the version strings shown on a version screen and sets each of them once in the
 * constructor. The app version comes from Xamarin.Essentials. The web service interface and OBERON
 * versions come from the run-time data, with their dates formatted as day.month.year. The setters
 * raise a change event only when a value differs.
 */
using IXVOTRO.AppEngine;
using System;

namespace IXVOTRO.Models.Common.VersionInfo
{
    public class VersionInfoModel
       : BaseModel
    {
        #region Private Declarations
        private string _IxvotroVersion;
        private string _IxvotroVersionReleaseDate;

        private string _IxvotroWebServiceVersion;
        private string _MinimumIxvotroWebServiceVersionReleaseDate;
        private string _IxvotroWebServiceVersionReleaseDate;

        private string _OberonVersion;
        private string _OberonVersionReleaseDate;
        #endregion

        #region Public Properties
        public string IxvotroVersion
        {
            get { return _IxvotroVersion; }
            set
            {
                // Same early return as the other setters: an equal value raises no event.
                if (string.Equals(_IxvotroVersion, value))
                    return;
                _IxvotroVersion = value;
                OnPropertyChanged(nameof(IxvotroVersion));
            }
        }

        public string IxvotroVersionReleaseDate
        {
            get { return _IxvotroVersionReleaseDate; }
            set
            {
                if (string.Equals(_IxvotroVersionReleaseDate, value))
                    return;
                _IxvotroVersionReleaseDate = value;
                OnPropertyChanged(nameof(IxvotroVersionReleaseDate));
            }
        }

        public string IxvotroWebServiceVersion
        {
            get { return _IxvotroWebServiceVersion; }
            set
            {
                if (string.Equals(_IxvotroWebServiceVersion, value))
                    return;
                _IxvotroWebServiceVersion = value;
                OnPropertyChanged(nameof(IxvotroWebServiceVersion));
            }
        }

        public string MinimumIxvotroWebServiceVersionReleaseDate
        {
            get { return _MinimumIxvotroWebServiceVersionReleaseDate; }
            set
            {
                if (string.Equals(_MinimumIxvotroWebServiceVersionReleaseDate, value))
                    return;
                _MinimumIxvotroWebServiceVersionReleaseDate = value;
                OnPropertyChanged(nameof(MinimumIxvotroWebServiceVersionReleaseDate));
            }
        }

        public string IxvotroWebServiceVersionReleaseDate
        {
            get { return _IxvotroWebServiceVersionReleaseDate; }
            set
            {
                if (string.Equals(_IxvotroWebServiceVersionReleaseDate, value))
                    return;
                _IxvotroWebServiceVersionReleaseDate = value;
                OnPropertyChanged(nameof(IxvotroWebServiceVersionReleaseDate));
            }
        }

        public string OberonVersion
        {
            get { return _OberonVersion; }
            set
            {
                if (string.Equals(_OberonVersion, value))
                    return;
                _OberonVersion = value;
                OnPropertyChanged(nameof(OberonVersion));
            }
        }

        public string OberonVersionReleaseDate
        {
            get { return _OberonVersionReleaseDate; }
            set
            {
                if (string.Equals(_OberonVersionReleaseDate, value))
                    return;
                _OberonVersionReleaseDate = value;
                OnPropertyChanged(nameof(OberonVersionReleaseDate));
            }
        }
        #endregion

        /// <summary>
        /// RunTimeData.ServiceVersionInfo must be non-null, or the constructor throws, since
        /// nothing here catches exceptions.
        /// </summary>
        public VersionInfoModel(AppEngine.AppEngineClasses.RunTimeData RunTimeData)
        {
            IxvotroVersion = Xamarin.Essentials.VersionTracking.CurrentVersion;
            // A fixed literal that is not read from the build, so it does not follow
            // CurrentVersion and stays as written until the literal is changed.
            IxvotroVersionReleaseDate = "3.6.2025";

            IxvotroWebServiceVersion = RunTimeData.ServiceVersionInfo.InterfaceVersion;
            // The date is shown only when the interface version read through
            // _AppEngine.RunTimeData is non-empty; otherwise an empty string is stored. The
            // pattern gives a two-digit day and month and a four-digit year, separated by dots.
            IxvotroWebServiceVersionReleaseDate = !string.IsNullOrEmpty(_AppEngine.RunTimeData.ServiceVersionInfo.InterfaceVersion) ? RunTimeData.ServiceVersionInfo.InterfaceDateChange.ToString("dd.MM.yyyy") : string.Empty;

            // CONST_ASTONLOCALSERVER_MINIMALVERSION is formatted with the same day.month.year
            // pattern, so it is a date. It is shown as the minimum service version's release date.
            MinimumIxvotroWebServiceVersionReleaseDate = AppEngine.AppEngine.CONST_ASTONLOCALSERVER_MINIMALVERSION.ToString("dd.MM.yyyy");

            OberonVersion = RunTimeData.ServiceVersionInfo.OBERONVersion;
            // default(DateTime) stands for an unknown OBERON date and is shown as an empty string
            // instead of the minimum date.
            OberonVersionReleaseDate = RunTimeData.ServiceVersionInfo.OBERONVersionDate != default(DateTime) ? RunTimeData.ServiceVersionInfo.OBERONVersionDate.ToString("dd.MM.yyyy") : string.Empty;
        }
    }
}
