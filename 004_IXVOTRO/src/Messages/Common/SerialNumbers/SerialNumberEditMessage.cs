/*
 * Messenger message whose Value holds one SerialNumber for recipients registered to this type.
 */
using Solletia.OBERON.Stock.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.SerialNumbers
{
    public class SerialNumberEditMessage : ValueChangedMessage<SerialNumber>
    {
        public SerialNumberEditMessage(SerialNumber value) : base(value)
        {
        }
    }
}
