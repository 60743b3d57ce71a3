/*
 * Messenger message whose Value is an untyped object, so recipients must cast it.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.IxvotroPopup
{
    public class PopupMessage : ValueChangedMessage<object>
    {
        public PopupMessage(object value) : base(value)
        {
        }
    }
}
