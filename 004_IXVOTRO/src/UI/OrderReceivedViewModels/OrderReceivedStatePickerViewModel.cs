/*
 * Builds the picker's list of order-received states from the run-time state list, with each entry
 * pre-selected when its name is in the user's saved selection. While registered on the shared
 * weak-reference messenger, the view model handles multiselect item messages. Each message updates
 * the matching entry's selection, gathers the names of all selected entries, and writes them as
 * JSON into the order-received user settings, which are then saved. OnAppearing registers the
 * instance, and OnDissapearing or Dispose unregisters it, so messages are handled only between
 * those calls. Failures are logged through the app engine instead of being thrown, except in
 * Dispose, where they are ignored.
 */
using IXVOTRO.Messages.Settings;
using IXVOTRO.Models.MultiselectList;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Basic;
using Solletia.OBERON.Stock.OrderReceived;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace IXVOTRO.UI.OrderReceivedViewModels
{
    public class OrderReceivedStatePickerViewModel : BaseViewModel, IDisposable, IRecipient<MultiselectListItemMessage>
    {
        ICommand _BackCommand;
        public ICommand BackCommand
        { get { return _BackCommand; } private set { if (Equals(_BackCommand, value)) { return; } _BackCommand = value; OnPropertyChanged(nameof(BackCommand)); } }
        ICommand _StateSelectionChangedCommand;
        public ICommand StateSelectionChangedCommand
        { get { return _StateSelectionChangedCommand; } private set { if (Equals(_StateSelectionChangedCommand, value)) { return; } _StateSelectionChangedCommand = value; OnPropertyChanged(nameof(StateSelectionChangedCommand)); } }
        /// <summary>
        /// Commands are created before the list is loaded. An exception in either step is logged,
        /// and construction still finishes, possibly with a partly built state.
        /// </summary>
        public OrderReceivedStatePickerViewModel() : base()
        {
            try
            {
                InitializeCommands();
                z_LoadProperties();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()}: Constructor {ex.Message}.");
            }
        }
        private ObservableCollection<object> prp_OrderState_List;
        /// <summary>
        /// The setter raises a change only when a different collection instance is assigned.
        /// Loading at construction writes the backing field directly, so no notification is raised
        /// then.
        /// </summary>
        public ObservableCollection<object> OrderState_List { get { return prp_OrderState_List; } set { if (Equals(OrderState_List, value)) { return; } prp_OrderState_List = value; OnPropertyChanged(nameof(OrderState_List)); } }
        #region Initializers
        /// <summary>
        /// The messenger calls this explicit implementation for each MultiselectListItemMessage
        /// once RegisterAll has registered this instance.
        /// </summary>
        void IRecipient<MultiselectListItemMessage>.Receive(MultiselectListItemMessage Msg)
        {
            MultiSelectListChanged(Msg);
        }
        void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => { await GoBack(); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }
        void z_LoadProperties()
        {
            try
            {
                // Each load starts from a fresh collection, so entries are never duplicated.
                prp_OrderState_List = new ObservableCollection<object>();
                foreach (OrderReceivedState onf in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceivedState_List)
                {
                    MultiselectListItemModel item = new MultiselectListItemModel();
                    item.Name = onf.Name;
                    // Selection is matched by exact state name against the saved list.
                    item.IsSelected = _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrderStateSelected_List.Contains(onf.Name);
                    prp_OrderState_List.Add(item);
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_LoadProperties: {ex.Message}.");
            }

        }
        private void MultiSelectListChanged(MultiselectListItemMessage u_Msg)
        {
            List<string> selectedItems = new List<string>();
            try
            {
                int i = -1;
                // Finds the position of the first entry whose name equals the message item's name.
                // For example, with states A, B and C and a message for B, i becomes 1.
                i = OrderState_List.IndexOf(OrderState_List.Where(x => ((MultiselectListItemModel)x).Name.Equals(u_Msg.Value.Name)).FirstOrDefault());
                var item = OrderState_List[i];
                if (item != null)
                {
                    // The property is set through reflection because the collection is typed as
                    // object.
                    if (item.GetType().GetProperty("IsSelected") != null)
                    {
                        item.GetType().GetProperty("IsSelected").SetValue(item, u_Msg.Value.IsSelected);
                    }
                }
                // Assigning to the slot raises a Replace collection change, so bound views refresh
                // the row.
                OrderState_List[i] = item;

                // The cast relies on every entry being a MultiselectListItemModel, which the
                // loader guarantees. The loop updates the named entry again and collects the
                // selected names in list order. For example, if A was selected and B now is, the
                // result is A, B.
                foreach (MultiselectListItemModel itm in OrderState_List.Cast<MultiselectListItemModel>())
                {
                    if (itm.Name.Equals(u_Msg.Value.Name))
                    {
                        itm.IsSelected = u_Msg.Value.IsSelected;
                    }
                    if (itm.IsSelected)
                    {
                        selectedItems.Add(itm.Name);
                    }
                }
                // The selection is stored as a JSON array of names, such as ["A","B"].
                string serializedList = JsonConvert.SerializeObject(selectedItems);
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.OrdersReceivedStateList_Serialized = serializedList;
                // Saving persists the settings right away, so every toggle is written as it
                // happens.
                _AppEngine.AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings.Save();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - Order state changed: {ex.Message}.");
            }
        }
        #endregion

        #region LifeCycles
        public void OnAppearing()
        {
            try
            {
                // RegisterAll subscribes this instance to every IRecipient interface it
                // implements.
                WeakReferenceMessenger.Default.RegisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OnAppearing: {ex.Message}.");
            }
        }
        public void OnDissapearing()
        {
            try
            {
                WeakReferenceMessenger.Default.UnregisterAll(this);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - OnDissapearing: {ex.Message}.");
            }
        }
        #endregion
        #region IDisposable Support
        /// <summary>
        /// Prevents repeated Dispose calls from unregistering more than once.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Unregistering happens only on an explicit Dispose, not during finalization. Any
        /// exception it throws is swallowed, and the instance is still marked as disposed.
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
                catch (Exception)
                {

                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Nothing further needs finalizing once Dispose has run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
