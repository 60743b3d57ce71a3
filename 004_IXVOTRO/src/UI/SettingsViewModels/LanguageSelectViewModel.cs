/*
 * Lists the languages from the app configuration and applies the user's choice. SelectedLanguage
 * has no field of its own: it reads the UI language from UserSettings and writes through
 * SetLanguage, then notifies itself and ToolbarTitle. LanguageSelectedCommand hands the tapped
 * Language to LanguageSelected, which sets it on the main thread and sends a LanguageChangeMessage
 * with a null payload.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.Language;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.LanguageChange;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class LanguageSelectViewModel : BaseViewModel
    {
        #region Commands
        ICommand _BackCommand;
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set
            {
                if (Equals(_BackCommand, value))
                    return;

                _BackCommand = value;
                OnPropertyChanged();
            }
        }
        ICommand _LanguageSelectedCommand;
        public ICommand LanguageSelectedCommand
        {
            get => _LanguageSelectedCommand;
            private set
            {
                if (Equals(_LanguageSelectedCommand, value))
                    return;

                _LanguageSelectedCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Stays null when the configuration has no SupportLanguages, and Language_List then
        /// returns null; otherwise it is the configuration's own collection.
        /// </summary>
        ObservableCollection<Language> prp_Language_List;

        public LanguageSelectViewModel()
        {
            try
            {
                // Resolved here before use, since the constructor reads AppConfigurationIXVOTRO
                // from it right away.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                if (_AppEngine.AppConfigurationIXVOTRO.SupportLanguages != null)
                {
                    prp_Language_List = _AppEngine.AppConfigurationIXVOTRO.SupportLanguages;
                }

                z_InitializeCommands();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - LanguageSelectViewModel Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        public ObservableCollection<Language> Language_List => prp_Language_List;

        /// <summary>
        /// The getter always reflects whatever SetLanguage stored, and the Equals check keeps the
        /// same language from being applied again.
        /// </summary>
        public Language SelectedLanguage
        {
            get => _AppEngine.AppConfigurationIXVOTRO.UserSettings.Language_UI;

            set
            {
                if (Equals(SelectedLanguage, value))
                    return;

                try
                {
                    _AppEngine.AppConfigurationIXVOTRO.UserSettings.SetLanguage(value);
                    // Do not change the order, first set Language_UI and after OnPropertyChanged("SelectedLanguage")
                    OnPropertyChanged(nameof(SelectedLanguage));
                    // ToolbarTitle is computed from SelectedLanguage.Name, so it has to be
                    // refreshed after every language change too.
                    OnPropertyChanged(nameof(ToolbarTitle));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SelectedLanguage: Property {1}.", getClassName(), ex.Message));
                }
            }
        }
        public string ToolbarTitle
        {
            // With a label of "Language" and a selected name of "English" this gives "Language:
            // English".
            get => string.Format("{0}: {1}", IXVOTRO.Resources.Language.AppResources.lbl_Language, SelectedLanguage.Name);
        }

        private void z_InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () =>
                {
                    await GoBack();
                });
                // Command<Language> receives the tapped list item as its parameter.
                LanguageSelectedCommand = new Command<Language>(async (q) =>
                {
                    await LanguageSelected(q);
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Ignores null and any selection made while a change is still running. The work runs on the
        /// main thread, so the property notifications and the LanguageChangeMessage are
        /// raised on the UI thread.
        /// </summary>
        public async Task LanguageSelected(Language u_Language)
        {
            if (IsRunning)
                return;
            if (u_Language is null)
                return;
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    IsRunning = true;
                    SelectedLanguage = u_Language;
                    // Sent after SelectedLanguage has stored the new value, so receivers that read
                    // the configuration see the new language.
                    WeakReferenceMessenger.Default.Send(new LanguageChangeMessage(null));
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - LanguageSelected: {1}.", getClassName(), ex.Message));
                }
                finally
                {
                    IsRunning = false;
                }

                // Task.Delay(0) returns an already completed task, so this await adds no delay.
                await Task.Delay(0);
            });
        }
    }
}
