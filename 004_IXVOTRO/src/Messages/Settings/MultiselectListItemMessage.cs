/*
 * Messenger message carrying a MultiselectListItemModel in Value to recipients registered for it.
 */
using IXVOTRO.Models.MultiselectList;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Settings
{
    public class MultiselectListItemMessage : ValueChangedMessage<MultiselectListItemModel>
    {
        public MultiselectListItemMessage(MultiselectListItemModel value) : base(value)
        {
        }
    }
}
