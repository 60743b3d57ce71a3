/*
 * Messenger message with a bool Value; its own type lets recipients tell it apart from other bool
 * messages.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.StockCard.Barcode
{
    public class StockCardBarcodeChangedMessage : ValueChangedMessage<bool>
    {
        public StockCardBarcodeChangedMessage(bool value) : base(value)
        {
        }
    }
}
