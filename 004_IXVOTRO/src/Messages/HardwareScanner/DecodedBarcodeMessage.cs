/*
 * Messenger message whose Value holds a decoded Barcode object for recipients registered to this
 * type.
 */
using Solletia.OBERON.Devices.Barcode;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.HardwareScanner
{
    public class DecodedBarcodeMessage : ValueChangedMessage<Barcode>
    {
        public DecodedBarcodeMessage(Barcode value) : base(value)
        {
        }
    }
}
