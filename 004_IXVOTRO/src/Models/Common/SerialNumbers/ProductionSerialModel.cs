/*
 * Represents one serial number as a selectable list row. From_SerialNumber fills it from either a
 * serial number or a serial-number item. The cached SelectItemCommand flips IsSelected and sends a
 * ProductionItemSelectedMessage through the default WeakReferenceMessenger, so other code can
 * react to the row's new state.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.Messages.Common.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging;
using Syncfusion.XForms.TabView;
using System;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.Common.SerialNumbers
{
    public class ProductionSerialModel : BaseModel
    {
        Command selectItemCommand;
        string guid;
        string productionNumber;
        bool isSelected;

        public ICommand SelectItemCommand
        {
            // Created on first read and then cached, so every binding gets the same Command
            // instance.
            get { return selectItemCommand ?? (selectItemCommand = new Command(SelectItem)); }
           
        }
        public string GUID
        {
            get { return guid; }
            set { SetProperty(ref guid, value); }
        }
        public string ProductionNumber
        {
            get { return productionNumber; }
            set { SetProperty(ref productionNumber, value); }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set { SetProperty(ref isSelected, value); 
                // Raised after the selection changes so that bindings using SelectItemCommand read
                // it again.
                OnPropertyChanged("SelectItemCommand");
            }
        }
        internal void From_SerialNumber(Solletia.OBERON.Stock.SerialNumbers.SerialNumber u_SerialNumber)
        {
            try
            {
                GUID = u_SerialNumber.GUID;
                ProductionNumber = u_SerialNumber.Number;
                IsSelected = false;
            }
            catch (Exception ex)
            {
                // A null argument throws at the first member access and is logged here, leaving
                // the model unchanged.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - From_SerialNumber: {ex.Message}.");
            }
        }
        /// <summary>
        /// Same as the other overload, except that the number comes from the item's SerialNumber
        /// field instead of Number; both overloads reset IsSelected to false.
        /// </summary>
        internal void From_SerialNumber(Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem u_SerialNumberItem)
        {
            try
            {
                GUID = u_SerialNumberItem.GUID;
                ProductionNumber = u_SerialNumberItem.SerialNumber;
                IsSelected = false;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - From_SerialNumber: {ex.Message}.");
            }
        }
        void SelectItem()
        {
            try
            {
                // The toggle happens before the send, so receivers that read IsSelected from the
                // model in the message see the new value.
                IsSelected = !IsSelected;
                WeakReferenceMessenger.Default.Send(new ProductionItemSelectedMessage(this));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - SelectItem: {ex.Message}.");
            }
        }

    }
}
