/*
 * Shows every movement document type from the runtime receive-note features as a selectable list
 * item, and writes the user's choice back to the receive-note user settings. The constructor
 * builds the list once. It marks an item selected when its name is already in the saved movement
 * type list. While the view model is registered, between OnAppearing and OnDissapearing, the
 * weak-reference messenger delivers each MultiselectListItemMessage to Receive. Receive updates
 * the matching row, rebuilds the list of selected names and saves it as JSON. Dispose also
 * unregisters, so an instance disposed without OnDissapearing stops getting messages.
 */
using Solletia.OBERON.Shared.Stock;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using IXVOTRO.Messages.Settings;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public class ReceiveNoteMovementTypePickerViewModel : BaseViewModel, IDisposable, IRecipient<MultiselectListItemMessage>
    {
        #region Constructor

        public ReceiveNoteMovementTypePickerViewModel()
        {
            try
            {
                // Each called method catches and logs its own exceptions, so a failure while
                // loading the list does not undo BackCommand, which is already set.
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        //========================================================================================================================================
        #region Commands

        ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        ICommand _MovementTypeSelectionChangedCommand;
        public ICommand MovementTypeSelectionChangedCommand
        {
            get { return _MovementTypeSelectionChangedCommand; }
            private set
            {
                if (Equals(_MovementTypeSelectionChangedCommand, value))
                    return;
                _MovementTypeSelectionChangedCommand = value;
                OnPropertyChanged(nameof(MovementTypeSelectionChangedCommand));
            }
        }

        #endregion

        //========================================================================================================================================
        #region Properties

        ObservableCollection<object> prp_MovementType_List;
        public ObservableCollection<object> MovementType_List
        {
            get
            {
                return prp_MovementType_List;
            }
            set
            {
                if (Equals(MovementType_List, value))
                    return;
                prp_MovementType_List = value;
                OnPropertyChanged(nameof(MovementType_List));
            }
        }

        #endregion

        //========================================================================================================================================
        #region Methods

        void InitializeCommands()
        {
            try
            {
                // The try only covers creating the command; an exception thrown later by GoBack
                // runs inside the async lambda and is not caught here.
                BackCommand = new Xamarin.Forms.Command(async () =>
                {
                    await GoBack();
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - InitializeCommands: {1}.", getClassName(), ex.Message));
            }
        }

        void z_LoadProperties()
        {
            try
            {
                // Writes the backing field directly, so no MovementType_List change notification
                // is raised for this assignment.
                prp_MovementType_List = new ObservableCollection<object>();

                foreach (MovementDocument_Type type in _AppEngine.RunTimeData.ReceiveNoteFeatures.MovementDocument_Type_List)
                {
                    IXVOTRO.Models.MultiselectList.MultiselectListItemModel lv_type = new IXVOTRO.Models.MultiselectList.MultiselectListItemModel();
                    lv_type.Name = type.Name;
                    // Pre-selects the row when the saved ReceiveNoteMovementType_List contains
                    // this type's Name; with A saved and types A and B, A loads selected and B
                    // unselected.
                    lv_type.IsSelected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNoteMovementType_List.Contains(type.Name);

                    // If an exception stops the loop, the rows added so far stay in the list and
                    // the remaining types are missing.
                    prp_MovementType_List.Add(lv_type);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_LoadProperties: {1}.", getClassName(), ex.Message));
            }
        }

        /// <summary>
        /// Called by the messenger only while this instance is registered.
        /// </summary>
        void IRecipient<MultiselectListItemMessage>.Receive(MultiselectListItemMessage Msg)
        {
            MultiSelectListChanged(Msg);
        }

        void MultiSelectListChanged(MultiselectListItemMessage u_Msg)
        {
            List<string> lv_ParcelStatusList = new List<string>();

            try
            {
                int item_idx = -1;
                // Finds the first row whose Name equals the message's Name; when none matches,
                // FirstOrDefault yields null, IndexOf returns -1 and the indexer below throws, so
                // the catch logs it and nothing is saved.
                item_idx = MovementType_List.IndexOf(MovementType_List.Where(x => ((IXVOTRO.Models.MultiselectList.MultiselectListItemModel)x).Name.Equals(u_Msg.Value.Name)).FirstOrDefault());
                var item = MovementType_List[item_idx];

                // The reflection write happens only when the row's runtime type has an IsSelected
                // property.
                if (item != null && item.GetType().GetProperty("IsSelected") != null)
                {
                    item.GetType().GetProperty("IsSelected").SetValue(item, u_Msg.Value.IsSelected);
                }
                // Writing the same instance back into its slot makes the ObservableCollection
                // raise a Replace change, so bound views refresh that row.
                MovementType_List[item_idx] = item;

                // Visits rows in list order, applies the new state to every row with the message's
                // name and collects the names of all selected rows; with rows A, B and C, where A
                // and C are selected, the result is A then C.
                foreach (IXVOTRO.Models.MultiselectList.MultiselectListItemModel lv_Item in MovementType_List.Cast<IXVOTRO.Models.MultiselectList.MultiselectListItemModel>())
                {
                    if (lv_Item.Name.Equals(u_Msg.Value.Name))
                    {
                        lv_Item.IsSelected = u_Msg.Value.IsSelected;
                    }

                    if (lv_Item.IsSelected)
                    {
                        lv_ParcelStatusList.Add(lv_Item.Name);
                    }
                }

                // Produces a JSON string array such as ["A","C"]; with nothing selected it is [].
                string lv_ParcelStatusList_Json = JsonConvert.SerializeObject(lv_ParcelStatusList);
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNotesMovementDocument_Type = lv_ParcelStatusList_Json;
                // Persists right away, so each toggle costs one settings save.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.Save();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - Movement type changed: {1}.", getClassName(), ex.Message));
            }
        }

        public void OnAppearing()
        {
            try
            {
                // Subscribes this instance for MultiselectListItemMessage through its IRecipient
                // implementation; the messenger holds only a weak reference.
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
                // After this, selection messages no longer reach this view model until OnAppearing
                // registers it again.
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - OnDissapearing: {1}.", getClassName(), ex.Message));
            }
        }

        #endregion

        #region IDisposable

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // The empty catch swallows any unregister failure, so disposedValue is
                        // still set to true.
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                    catch
                    {

                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Jangan ubah kode ini. Tempatkan kode pembersihan ke dalam metode 'Dispose(bool disposing)'
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
