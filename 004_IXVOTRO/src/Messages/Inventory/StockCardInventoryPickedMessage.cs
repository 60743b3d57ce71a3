/*
 * Messenger message with a string Value, dispatched to recipients registered for this exact type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Inventory
{
    public class StockCardInventoryPickedMessage : ValueChangedMessage<string>
    {
        public StockCardInventoryPickedMessage(string value) : base(value)
        {
        }
    }
}
