/*
 * Backs a settings page that turns file logging on for a limited time and uploads the log files.
 * The constructor reads the stored stop time and treats logging as on while that time is still
 * ahead. Changing LoggingEnabled writes a new stop time through z_SaveSettings, saves the user
 * settings and has the engine toggle the file logger. SendLogCommand saves the settings again,
 * then looks for log files, asks the user on the main thread, and uploads each file in turn
 * through the web service client, stopping at the first failure. Exceptions go to
 * _AppEngine.TrackError and are not rethrown.
 */
using Solletia.Basic.Exceptions;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    internal class LoggingSettingsViewModel : BaseViewModel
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
        private ICommand _SendLogCommand;
        public ICommand SendLogCommand
        {
            get { return _SendLogCommand; }
            private set
            {
                if (Equals(_SendLogCommand, value))
                    return;
                _SendLogCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region ############################ PUBLIC   PROPERTIES ############################

        #region .............................. CONSTRUCTORS ..............................
        public LoggingSettingsViewModel()
        {
            try
            {
                this.InitializeCommands();
                // The stored stop time sets the starting state: a stop time of 10:30 read at 10:05
                // gives true, and read at 10:31 gives false. Writing the backing field directly
                // skips the setter, so opening the page neither saves nor extends the logging
                // window.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime >= DateTime.Now)
                    prp_LoggingEnabled = true;
                else
                    prp_LoggingEnabled = false;
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so the view model keeps whatever
                // commands and state were set before the exception.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: Constructor {2}.", getClassName(), "LoggingSettingsViewModel", ex.Message));
            }
        }
        #endregion

        #region .............................. PROPERTIES ..............................
        private bool prp_LoggingEnabled;
        public bool LoggingEnabled
        {
            get
            {
                return prp_LoggingEnabled;
            }
            set
            {
                if (prp_LoggingEnabled == value)
                    return;
                prp_LoggingEnabled = value;
                OnPropertyChanged();
                // Every real change is persisted at once; assigning the current value returns
                // early and saves nothing.
                z_SaveSettings();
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
                // IsRunning is cleared here as soon as z_SendLog's background task finishes, and
                // that task ends once the confirmation dialog is queued. The upload loop on the
                // main thread sets and clears IsRunning itself.
                this.SendLogCommand = new Command(async () =>
                {
                    try
                    {
                        IsRunning = true;
                        await z_SendLog();
                        IsRunning = false;
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), "SendLog", ex.Message));
                    }
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(InitializeCommands), ex.Message));
            }
        }
        #endregion

        #region .............................. GENERAL ..............................
        /// <summary>
        /// Scans the log directory on a worker thread and hands every dialog and the whole upload
        /// loop back to the main thread through Device.BeginInvokeOnMainThread.
        /// </summary>
        private Task z_SendLog() =>
                Task.Run(() =>
                {
                    try
                    {
                        var myEx = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();
                        // Saves the current logging state before the files are read; with logging
                        // on, this moves the stop time to one hour from now and toggles the logger
                        // again.
                        z_SaveSettings();
                        System.IO.FileInfo[] dirFiles = null;
                        System.IO.DirectoryInfo myDirectory = new System.IO.DirectoryInfo(_AppEngine.LogDirectory);
                        // Matches any file whose name contains "IXVOTROAppLog" in the log directory;
                        // with no match the user only gets the empty-log message.
                        dirFiles = myDirectory.GetFiles("*IXVOTROAppLog*");
                        if (dirFiles.Length > 0)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // Nothing is uploaded unless the user answers Yes; answering No
                                // leaves IsRunning untouched.
                                if (await Application.Current.MainPage.DisplayAlert("IXVOTRO", Resources.Language.AppResources.UploadLogs_SendLogQuestion, Resources.Language.AppResources.msgBox_Yes, Resources.Language.AppResources.msgBox_No))
                                {
                                    IsRunning = true;
                                    // Files are sent one at a time, in the order GetFiles returned
                                    // them. With three files and a failure on the second, the
                                    // first is uploaded, the third is never tried, and the success
                                    // message does not appear.
                                    for (int ii = 0; ii < dirFiles.Length; ii++)
                                    {
                                        System.IO.Stream logFileStream = null;
                                        try
                                        {
                                            logFileStream = new System.IO.FileStream(dirFiles[ii].FullName, System.IO.FileMode.Open);
                                            // The upload call runs on a worker task so the main
                                            // thread stays free; the returned object reports
                                            // success through its Result flag.
                                            myEx = await Task.Run(() => _AppEngine.WebServiceClient.UploadApplicationLog(logFileStream));
                                            if (myEx.Result == false)
                                            {
                                                Device.BeginInvokeOnMainThread(async () =>
                                                {
                                                    await Application.Current.MainPage.DisplayAlert(Resources.Language.AppResources.msg_Title_UploadLogs, myEx.GetFullMessage(), "OK");
                                                });
                                                IsRunning = false;
                                                // Returning leaves the main-thread lambda, so no
                                                // later file is sent.
                                                return;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), "SendLog", ex.Message));
                                            IsRunning = false;
                                            return;
                                        }
                                        finally
                                        {
                                            // Runs on success and before both early returns, so
                                            // every opened stream is disposed.
                                            if (logFileStream != null)
                                                logFileStream.Dispose();
                                        }
                                    }
                                    // Reached only when every file uploaded with Result true.
                                    await Application.Current.MainPage.DisplayAlert(Resources.Language.AppResources.msg_Title_UploadLogs, Resources.Language.AppResources.UploadLogs_LogSendOK, "OK");
                                    IsRunning = false;
                                }
                            });
                        }
                        else
                            Device.BeginInvokeOnMainThread(async () => { await Application.Current.MainPage.DisplayAlert(Resources.Language.AppResources.msg_Title_UploadLogs, Resources.Language.AppResources.UploadLogs_LogIsEmpty, "OK"); });
                    }
                    catch (Exception ex)
                    {
                        _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), "SendLog", ex.Message));
                    }
                });
        /// <summary>
        /// Derives the stop time from LoggingEnabled: on gives now plus one hour (a call at 14:20
        /// stores 15:20), and off stores DateTime.MinValue, which the constructor's &gt;=
        /// DateTime.Now check always reads as past. The settings are saved before the engine
        /// toggles the file logger.
        /// </summary>
        private void z_SaveSettings()
        {
            try
            {
                if (LoggingEnabled)
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.Now.AddHours(1);
                else
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.FileLoggingStopTime = DateTime.MinValue;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.Save();
                _AppEngine.ToggleFileLogger();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(z_SaveSettings), ex.Message));
            }
        }
        #endregion

        #endregion
    }
}
