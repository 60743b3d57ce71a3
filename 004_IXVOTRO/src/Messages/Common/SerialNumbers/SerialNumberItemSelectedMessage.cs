/*
 * Messenger message delivering a SerialNumberModel in Value, distinct by type from the
 * production-serial message.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.SerialNumbers
{
    public class SerialNumberItemSelectedMessage : ValueChangedMessage<SerialNumberModel>
    {
        public SerialNumberItemSelectedMessage(SerialNumberModel value) : base(value)
        {
        }
    }
}
