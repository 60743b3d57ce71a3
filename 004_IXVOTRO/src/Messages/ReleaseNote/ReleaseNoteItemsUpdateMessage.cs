/*
 * Messenger message carrying a string Value; the class is internal to this assembly.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.ReleaseNote
{
    class ReleaseNoteItemsUpdateMessage : ValueChangedMessage<string>
    {
        public ReleaseNoteItemsUpdateMessage(string value) : base(value)
        {
        }
    }
}
