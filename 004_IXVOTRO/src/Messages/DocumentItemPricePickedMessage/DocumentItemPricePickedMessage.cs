/*
 * Messenger message carrying a PriceEngine stc_PriceItem, imported through the static using, in
 * its Value.
 */
using static Solletia.OBERON.Shared.Common.Document.PriceEngine;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.DocumentItemPricePickedMessage
{
    public class DocumentItemPricePickedMessage : ValueChangedMessage<stc_PriceItem>
    {
        public DocumentItemPricePickedMessage(stc_PriceItem value) : base(value)
        {
        }
    }
}
