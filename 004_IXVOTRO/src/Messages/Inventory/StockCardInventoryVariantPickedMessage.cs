/*
 * Messenger message with a string Value, its own type apart from the inventory pick message.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Inventory
{
    public class StockCardInventoryVariantPickedMessage : ValueChangedMessage<string>
    {
        public StockCardInventoryVariantPickedMessage(string value) : base(value)
        {
        }
    }
}
