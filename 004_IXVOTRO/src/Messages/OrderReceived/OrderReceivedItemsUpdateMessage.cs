/*
 * Messenger message whose string Value reaches recipients registered for this type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.OrderReceived
{
    public class OrderReceivedItemsUpdateMessage : ValueChangedMessage<string>
    {
        public OrderReceivedItemsUpdateMessage(string value) : base(value)
        {
        }
    }
}
