/*
 * Receives hardware barcode-scanner broadcasts and takes the scanned text from the extra that each
 * scanner action uses. It then sends that text out through the app-wide WeakReferenceMessenger.
 * MainActivity registers this receiver for the same three action strings, so subscribers get scans
 * without handling Android intents.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using IXVOTRO.Messages.HardwareScanner;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.Droid
{
    [BroadcastReceiver]

    public class HardwareScannerReceiver : BroadcastReceiver
    {
        /// <summary>
        /// These must match the actions MainActivity adds to its IntentFilter; any other action
        /// falls through every branch below and is ignored.
        /// </summary>
        const string SCAN_ACTION = "scan.rcv.message";
        const string ZEBRA_SCAN_ACTION = "sk.solletia.ixvotro.ZEBRA";
        const string SUNMI_SCAN_ACTION = "sk.solletia.ixvotro.SUNMI";
        

    public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action.Equals(SCAN_ACTION))
                {
                    // This scanner sends the code as raw bytes under the extra "barocode". A
                    // missing extra or a null action throws here, and the catch below only logs
                    // it.
                    SendMessage(UTF8Encoding.Default.GetString(intent.GetByteArrayExtra("barocode")));
                }
                else if (intent.Action.Equals(ZEBRA_SCAN_ACTION))
                {
                    SendMessage(intent.GetStringExtra("com.symbol.datawedge.data_string"));
                }
                else if (intent.Action.Equals(SUNMI_SCAN_ACTION))
                {
                    SendMessage(intent.GetStringExtra("data"));
                    
                }

            }
            catch (Exception ex)
            {
                Log.Error("Exception ", ex.Message);
            }
        }

        private void SendMessage(string Barcode)
        {
            try
            {
                // Two messages go out in order, the plain text first. If the first send throws,
                // the second is skipped.
                WeakReferenceMessenger.Default.Send(new HardwareScannerCodeScannedMessage(Barcode));
                WeakReferenceMessenger.Default.Send(new DecodedBarcodeMessage(new Solletia.OBERON.Devices.Barcode.Barcode(Barcode)));
            }
            catch (Exception ex)
            {
                Log.Error("Exception ", ex.Message);
            }
        }
    }
}
