/*
 * Messenger message carrying a StockCardVariantModel in Value to recipients registered for this
 * type.
 */
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.StockCardVariantPickerPage
{
    public class StockCardVariantPickedMessage : ValueChangedMessage<StockCardVariantModel>
    {
        public StockCardVariantPickedMessage(StockCardVariantModel value) : base(value)
        {
        }
    }
}
