/*
 * Messenger message with the same StockCardVariantModel payload, kept as its own type so its
 * recipients are separate from those of the plain picked message.
 */
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.StockCardVariantPickerPage
{
    public class StockCardVariantPickedOnDocumentMessage : ValueChangedMessage<StockCardVariantModel>
    {
        public StockCardVariantPickedOnDocumentMessage(StockCardVariantModel value) : base(value)
        {
        }
    }
}
