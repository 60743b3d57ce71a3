/*
 * Backs the search settings page: a weight-code flag and a preferred search key chosen from a
 * list, both read from and written straight to UserSettings.SearchSettings. The constructor
 * creates the back command and then loads the stored values through the public setters. Any loaded
 * value that differs from the field's default (false or null) is therefore saved back once during
 * construction. Every later change from the UI is saved before the change notification is raised.
 */
using IXVOTRO.AppEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class SearchSettingsViewModel : BaseViewModel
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
        public SearchSettingsViewModel()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region .............................. PROPERTIES ..............................
        private bool _WeightCode;
        /// <summary>
        /// The field is updated before saving, so if the save throws, the error is logged, the
        /// field keeps the new value and no change notification is raised.
        /// </summary>
        public bool WeightCode
        {
            get => _WeightCode;
            set
            {
                if (_WeightCode == value)
                    return;
                _WeightCode = value;
                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.WeightCode_Enabled = value;
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();
                    OnPropertyChanged();
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: Property {2}.", getClassName(), nameof(WeightCode), ex.Message));
                }
            }
        }
        /// <summary>
        /// Read from the settings on every get; if that read throws, the error is logged and a new
        /// empty list is returned, so a bound picker shows no choices.
        /// </summary>
        public List<string> PreferredSearchKey_List
        {
            get
            {
                try
                {
                    return _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey_List;
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: Property {2}.", getClassName(), nameof(PreferredSearchKey_List), ex.Message));
                    return new List<string>();
                }
            }
        }
        private string _SelectedSearchKey;
        /// <summary>
        /// Unlike WeightCode, the save here has no try block, so an exception from Save reaches the
        /// caller. During construction that caller is z_LoadProperties, which logs it.
        /// </summary>
        public string SelectedSearchKey
        {
            get => _SelectedSearchKey;
            set
            {
                if (String.Equals(_SelectedSearchKey, value))
                    return;
                _SelectedSearchKey = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.Save();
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

        #region .............................. GENERAL ..............................
        /// <summary>
        /// The search key is loaded first, so if its setter throws, WeightCode is never loaded and
        /// keeps false.
        /// </summary>
        private void z_LoadProperties()
        {
            try
            {
                SelectedSearchKey = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.PreferredSearchKey;
                WeightCode = _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.WeightCode_Enabled;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(z_LoadProperties), ex.Message));
            }           
        }
        #endregion

        #endregion
    }
}
