/*
 * Messenger message carrying a string in Value, distinct by type from the Barcode-carrying
 * message.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.HardwareScanner
{
    public class HardwareScannerCodeScannedMessage : ValueChangedMessage<string>
    {
        public HardwareScannerCodeScannedMessage(string value) : base(value)
        {
        }
    }
}
