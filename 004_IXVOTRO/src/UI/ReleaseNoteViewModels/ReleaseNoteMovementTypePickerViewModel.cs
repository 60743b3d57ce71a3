/*
 * Shows the release-note movement document types as a multiselect list and saves the names the
 * user checks into the release-note settings. The constructor builds one MultiselectListItemModel
 * for each available type, and a row starts checked when its name is in the stored movement type
 * list. While the page is visible, OnAppearing registers the instance with the weak-reference
 * messenger. Each MultiselectListItemMessage then reaches MultiSelectListChanged, which updates
 * the matching row, writes the whole checked set as a JSON array and saves the settings.
 * OnDissapearing and Dispose unregister the instance again.
 */
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Messages.ReleaseNote;
using IXVOTRO.Messages.Settings;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Shared.Stock;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;


namespace IXVOTRO.UI.ReleaseNoteViewModels
{
    public class ReleaseNoteMovementTypePickerViewModel : BaseViewModel, IDisposable, IRecipient<MultiselectListItemMessage>
    {
        #region " --- IRecipient INTERFACE --- "

        /// <summary>
        /// This explicit implementation is reached only through the messenger after OnAppearing has
        /// registered the instance, and it passes the message on unchanged.
        /// </summary>
        void IRecipient<MultiselectListItemMessage>.Receive(MultiselectListItemMessage Msg)
        {
            MultiSelectListChanged(Msg);
        }

        #endregion



        #region " --- PROPERTIES --- "

        private ICommand _BackCommand;
        public ICommand BackCommand { get => _BackCommand; private set { if (Equals(this._BackCommand, value)) { return; } this._BackCommand = value; OnPropertyChanged(); } }

        private ICommand _MovementTypeSelectionChangedCommand;
        public ICommand MovementTypeSelectionChangedCommand { get => _MovementTypeSelectionChangedCommand; private set { if (Equals(this._MovementTypeSelectionChangedCommand, value)) { return; } this._MovementTypeSelectionChangedCommand = value; OnPropertyChanged(); } }        

        /// <summary>
        /// Holds MultiselectListItemModel instances typed as Object. MultiSelectListChanged casts
        /// every element back, so any other item type added here would make that cast throw.
        /// </summary>
        private ObservableCollection<Object> prp_MovementType_List;
        public ObservableCollection<Object> MovementType_List { get => prp_MovementType_List; set { if (Equals(this.MovementType_List, value)) { return; } this.prp_MovementType_List = value; OnPropertyChanged(); } }
        #endregion



        #region " --- INTIALIZATION --- "
        /// <summary>
        /// Both steps catch and track their own errors, so construction continues even when
        /// building the list fails.
        /// </summary>
        public ReleaseNoteMovementTypePickerViewModel() : base()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        private void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        private void z_LoadProperties()
        {
            try
            {
                // Assigns the backing field, so no PropertyChanged is raised for the new
                // collection.
                prp_MovementType_List = new ObservableCollection<Object>();

                foreach (MovementDocument_Type mdt in _AppEngine.RunTimeData.ReleaseNoteFeatures.MovementDocument_Type_List)
                {
                    Models.MultiselectList.MultiselectListItemModel mlic = new Models.MultiselectList.MultiselectListItemModel();
                    mlic.Name = mdt.Name;
                    // A type starts checked when its name appears in the stored list. For example,
                    // a stored list holding A, with types A and B, gives A checked and B
                    // unchecked.
                    mlic.IsSelected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNoteMovementType_List.Contains(mdt.Name) ? true : false;
                    prp_MovementType_List.Add(mlic);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }        

        #endregion



        #region " --- EVENTS --- "

        /// <summary>
        /// Rows are matched by Name, so names are expected to be unique. With duplicate names, only
        /// the first matching row is reassigned below, but the loop still sets IsSelected on every
        /// row with that name.
        /// </summary>
        private void MultiSelectListChanged(MultiselectListItemMessage u_Msg)
        {
            List<string> _CheckedItems = new List<string>();

            try
            {
                int _Index = -1;
                _Index = this.MovementType_List.IndexOf(this.MovementType_List.Where(x => ((Models.MultiselectList.MultiselectListItemModel)x).Name.Equals(u_Msg.Value.Name)).FirstOrDefault());
                var _NewItem = MovementType_List[_Index];

                //Apply IsSelected value for new item                
                if (_NewItem != null)
                { 
                    // Reflection is used because the element is typed as Object. The loop below
                    // sets the same value again through the typed cast.
                    if (_NewItem.GetType().GetProperty("IsSelected") != null)
                        _NewItem.GetType().GetProperty("IsSelected").SetValue(_NewItem, u_Msg.Value.IsSelected);
                }

                // Assigning the item back at its own index raises a Replace change on the
                // ObservableCollection, which lets bound views refresh that row.
                MovementType_List[_Index] = _NewItem;

                //get all checked items                
                foreach (Models.MultiselectList.MultiselectListItemModel crnt_Item in this.MovementType_List.Cast<Models.MultiselectList.MultiselectListItemModel>())
                { 
                    // The checked set is rebuilt from every row rather than patched, so it mirrors
                    // the whole list. For example, with A checked, B unchecked and a message
                    // checking C, the result is A and C.
                    if (crnt_Item.Name.Equals(u_Msg.Value.Name))
                        crnt_Item.IsSelected = u_Msg.Value.IsSelected;

                    if (crnt_Item.IsSelected == true)
                        _CheckedItems.Add(crnt_Item.Name);
                }

                //save checked item to json string
                string json = JsonConvert.SerializeObject(_CheckedItems);
                // Stored as a JSON array of names such as ["A","C"], and Save then persists the
                // settings object.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNotesMovementDocument_Type = json;
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.Save();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Movement type changed: {1}.", getClassName(), ex.Message));
            }
        }
        #endregion



        #region " --- PAGE NAVIGATION EVENTS --- "


        public void OnAppearing()
        {
            try
            {
                // RegisterAll subscribes the instance for each IRecipient interface it implements,
                // here MultiselectListItemMessage. The weak reference does not keep the view model
                // alive.
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OnAppearing: {1}.", getClassName(), ex.Message));
            }
        }

        public void OnDissapearing()
        {
            try
            {
                // Stops message delivery while the page is hidden, and OnAppearing registers again
                // when the page returns.
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OnDissapearing: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion



        #region " --- DISPOSE --- "
        /// <summary>
        /// disposedValue turns repeated calls into no-ops. Errors from unregistering are swallowed,
        /// so the flag is still set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch { }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposedValue;
        #endregion

    }
}
