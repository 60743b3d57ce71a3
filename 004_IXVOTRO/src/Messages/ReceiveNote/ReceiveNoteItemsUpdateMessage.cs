/*
 * Internal messenger message with a string Value, usable only inside this assembly.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.ReceiveNote
{
    class ReceiveNoteItemsUpdateMessage : ValueChangedMessage<string>
    {
        public ReceiveNoteItemsUpdateMessage(string value) : base(value)
        {
        }
    }
}
