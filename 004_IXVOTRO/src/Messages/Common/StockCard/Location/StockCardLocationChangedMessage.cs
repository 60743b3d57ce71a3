/*
 * Messenger message carrying a bool in Value, kept as a separate type from the barcode-changed
 * one.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.StockCard.Location
{
    public class StockCardLocationChangedMessage : ValueChangedMessage<bool>
    {
        public StockCardLocationChangedMessage(bool value) : base(value)
        {
        }
    }
}
