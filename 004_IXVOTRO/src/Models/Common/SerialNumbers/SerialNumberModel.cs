/*
 * Holds the display data of one serial number: its number, amount, production date and warranty
 * dates. Two From_SerialNumber overloads copy these five values from a serial number or from a
 * serial-number item, logging any exception instead of passing it on.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.LocalDatabase;
using System;
using System.Diagnostics;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.Common.SerialNumbers
{
    public class SerialNumberModel : BaseModel
    {
        string serialNumber;
        decimal amount;
        /// <summary>
        /// The three dates keep DateTime's default, the minimum value, until a From_SerialNumber
        /// call sets them.
        /// </summary>
        DateTime date_Production;
        DateTime date_Warranted_In;
        DateTime date_Warranted_Out;

        public SerialNumberModel()
        {

        }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { SetProperty(ref serialNumber, value); }
        }
        public decimal Amount
        {
            get { return amount; }
            set { SetProperty(ref amount, value); }
        }
        public DateTime Date_Production
        {
            get { return date_Production; }
            set { SetProperty(ref date_Production, value); }
        }
        public DateTime Date_Warranted_In
        {
            get { return date_Warranted_In; }
            set { SetProperty(ref date_Warranted_In, value); }
        }
        public DateTime Date_Warranted_Out
        {
            get { return date_Warranted_Out; }
            set { SetProperty(ref date_Warranted_Out, value); }
        }

        /// <summary>
        /// Values are copied in order; if a read throws partway, the fields set before it keep
        /// their new values and the rest keep their old ones.
        /// </summary>
        internal void From_SerialNumber(Solletia.OBERON.Stock.SerialNumbers.SerialNumber u_SerialNumber)
        {
            try
            {
                SerialNumber = u_SerialNumber.Number;
                Amount = u_SerialNumber.Amount;
                Date_Production = u_SerialNumber.DateProduction;
                Date_Warranted_In = u_SerialNumber.DateWarrantedIn;
                Date_Warranted_Out = u_SerialNumber.DateWarrantedOut;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - From_SerialNumber: {ex.Message}.");
            }
        }
        /// <summary>
        /// Differs from the other overload only in taking the number from the item's SerialNumber
        /// field rather than Number.
        /// </summary>
        internal void From_SerialNumber(Solletia.OBERON.Stock.SerialNumbers.SerialNumberItem u_SerialNumberItem)
        {
            try
            {
                SerialNumber = u_SerialNumberItem.SerialNumber;
                Amount = u_SerialNumberItem.Amount;
                Date_Production = u_SerialNumberItem.DateProduction;
                Date_Warranted_In = u_SerialNumberItem.DateWarrantedIn;
                Date_Warranted_Out = u_SerialNumberItem.DateWarrantedOut;
            }
            catch (Exception ex)
            {
                // A null item throws on the first read and ends up here, leaving the model
                // untouched.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - From_SerialNumber: {ex.Message}.");
            }
        }
    }
}
