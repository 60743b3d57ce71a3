/*
 * Messenger message that carries a DocumentBusinessPartner in Value to recipients registered for
 * exactly this type.
 */
using Solletia.OBERON.Shared.Common.Document;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.BusinessPartner
{
    public class BusinessPartnerSelectedMessage : ValueChangedMessage<DocumentBusinessPartner>
    {
        public BusinessPartnerSelectedMessage(DocumentBusinessPartner value) : base(value)
        {
        }
    }
}
