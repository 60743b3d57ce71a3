/*
 * Message type carrying a string through the CommunityToolkit messenger in its Value property.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.BusinessPartner
{
    public class BusinessPartnerPickedMessage : ValueChangedMessage<string>
    {
        public BusinessPartnerPickedMessage(string value) : base(value)
        {
        }
    }
}
