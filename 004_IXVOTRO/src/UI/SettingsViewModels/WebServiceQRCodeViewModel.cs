/*
 * Supplies a page with the string it shows as a QR code. The constructor copies the encrypted QR
 * data from run-time data into QRCodeString once, and the page binds to that value. The only other
 * member is the back command.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Resources.Language;
using Solletia.CrashAnalytics;
using System;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class WebServiceQRCodeViewModel : BaseViewModel
    {
        #region .............................. COMMANDS ..............................
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region ############################ PUBLIC   PROPERTIES ############################

        #region .............................. CONSTRUCTORS ..............................
        public WebServiceQRCodeViewModel()
        {
            try
            {
                InitializeCommands();
                // Writing the field skips change notification while the object is still being
                // built. The value is not refreshed afterwards unless QRCodeString is set.
                this.prp_QRCodeString = _AppEngine.RunTimeData.QRCodeData.EncryptedQRCodeData;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: Constructor {2}.", getClassName(), nameof(WebServiceQRCodeViewModel), ex.Message));
            }
        }
        #endregion

        #region .............................. PROPERTIES ..............................
        /// <summary>
        /// Starts empty, so if the constructor's read throws, the page gets an empty string instead
        /// of null.
        /// </summary>
        private string prp_QRCodeString = string.Empty;
        public string QRCodeString
        {
            get => prp_QRCodeString;
            set
            {
                if (String.Equals(prp_QRCodeString, value))
                    return;
                prp_QRCodeString = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region ############################ PRIVATE  METHODS ############################

        #region .............................. INITIALIZE METHODS ..............................
        private void InitializeCommands()
        {
            try
            {
                this.BackCommand = new Command(async () => { await this.GoBack(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(InitializeCommands), ex.Message));
            }
        }
        #endregion
        #endregion
    }
}
