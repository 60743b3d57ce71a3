/*
 * Internal messenger message type with a string Value, visible only within this assembly.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.StockCardPickerPage
{
    class StockCardPickedMessage : ValueChangedMessage<string>
    {
        public StockCardPickedMessage(string value) : base(value)
        {
        }
    }
}
