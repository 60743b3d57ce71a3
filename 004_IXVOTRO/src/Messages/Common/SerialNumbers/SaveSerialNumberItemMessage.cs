/*
 * Messenger message whose Value holds a List of SerialNumberItem for recipients registered for
 * this type.
 */
using System.Collections.Generic;
using Solletia.OBERON.Stock.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.SerialNumbers
{
    public class SaveSerialNumberItemMessage : ValueChangedMessage<List<SerialNumberItem>>
    {
        public SaveSerialNumberItemMessage(List<SerialNumberItem> value) : base(value)
        {
        }
    }
}
