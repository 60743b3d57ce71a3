/*
 * Lets the user pick a stock branch from the company branch list held in the app configuration.
 * The constructor matches the saved branch by name and selects it, or the first branch if none
 * matches. Every selection change is written to the stock settings and saved at once, including
 * the one the constructor makes. Back pops the current page through a generated command.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using CommunityToolkit.Mvvm.Input;

using IXVOTRO.Resources.Language;

using IXVOTRO.AppEngine;

using Solletia.OBERON.Shared.Common.Company;

namespace IXVOTRO.UI.SettingsViewModels
{
    public partial class BranchSettingsViewModel : BaseViewModel, IDisposable
    {
        #region Properties - Data

        /// <summary>
        /// Returns the configuration's list itself, not a copy; if reading it throws, the error is
        /// logged and a new empty list is returned.
        /// </summary>
        public List<Branch> Branch_List
        {
            get
            {
                try
                {

                    return _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList;
                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - Branch_List: Property {1}.", getClassName(), e.Message));
                    return new List<Branch>();

                }
            }
        }

        Branch _SelectedBranch;
        public Branch SelectedBranch
        {
            get
            {
                return _SelectedBranch;
            }

            set
            {
                if (object.Equals(_SelectedBranch, value))
                    return;

                _SelectedBranch = value;
                // Saving happens on every change, so constructing the view model already saves
                // settings, because the first assignment replaces null.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Branch = value;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Save();
                OnPropertyChanged(nameof(SelectedBranch));
            }
        }
            #endregion

        public BranchSettingsViewModel()
        {
            try
            {
                z_LoadProperties();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0}: Constructor {1}.", getClassName(), e.Message));
            }
        }

        #region Methods

        void z_LoadProperties()
        {
            try
            {
                //Set default Selecting
                if (Branch_List != null)
                {
                    // If the saved Branch is null, its name is read as null and the first
                    // branch is chosen when nothing matches.
                    int index = Branch_List.IndexOf(Branch_List
                        .Where(Branch => Branch.BranchName == _AppEngine.AppConfigurationIXVOTRO.UserSettings.StockSettings.Branch?.BranchName)
                        .FirstOrDefault());

                    // Example: a saved name matching the branch at position 2 gives index 2 and
                    // that branch; no match gives -1 and Branch_List[0]; an empty list makes [0]
                    // throw, which is logged and leaves SelectedBranch null.
                    if (index >= 0)
                        SelectedBranch = Branch_List[index];
                    else
                        SelectedBranch = Branch_List[0];
                }
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - z_LoadProperties: {1}.", getClassName(), e.Message));
            }
        }

        /// <summary>
        /// The Toolkit source generator turns this method into a BackCommand property on the
        /// partial class; errors are caught inside because async void cannot report them to a
        /// caller.
        /// </summary>
        [RelayCommand]
        async void Back()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0}: Back {1}.", getClassName(), e.Message));
            }
        }

        #endregion

        #region - IDisposable Sup

        /// <summary>
        /// Only marks the instance as disposed; there is nothing else to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        bool disposedValue = false;

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
