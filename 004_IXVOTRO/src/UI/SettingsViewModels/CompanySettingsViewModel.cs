/*
 * Backs the company settings page: construction creates a back command and fills a new
 * CompanyModel from the run-time CompanyInfo for binding.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

using Xamarin.Forms;

using IXVOTRO.Models.SettingsPages.CompanySettingsPage;

namespace IXVOTRO.UI.SettingsViewModels
{
    internal class CompanySettingsViewModel : BaseViewModel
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
        #endregion


        private CompanyModel? _CompanyModel;
        public CompanyModel? CompanyModel
        {
            get => _CompanyModel;
            set
            {
                if (Equals(_CompanyModel, value))
                    return;

                _CompanyModel = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Commands are created first so Back works even if the model fails; InitModel catches its
        /// own exceptions and writes them only to the console, so the catch here sees only command
        /// failures.
        /// </summary>
        public CompanySettingsViewModel()
        {
            try
            {
                InitializeCommands();
                InitModel();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - CompanySettingsViewModel: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        private void InitializeCommands()
        {
            BackCommand = new Command(async () =>
            {
                await GoBack();
            });
        }

        private void InitModel()
        {
            try
            {
                CompanyModel = new CompanyModel();
                CompanyModel.From_Company(_AppEngine.RunTimeData.CompanyInfo);
                // The model is filled after it was assigned through the setter, so this
                // notification lets bindings pick up the filled values.
                OnPropertyChanged(nameof(CompanyModel));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
