/*
 * Messenger message that delivers a ProductionSerialModel, read from Value, to recipients
 * registered for this type.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.SerialNumbers
{
    public class ProductionItemSelectedMessage : ValueChangedMessage<ProductionSerialModel>
    {
        public ProductionItemSelectedMessage(ProductionSerialModel value) : base(value)
        {
        }
    }
}
