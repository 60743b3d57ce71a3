/*
 * Messenger message carrying a single int in its Value property.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.ScrollToItem
{
    public class ScrollToItemMessage : ValueChangedMessage<int>
    {
        public ScrollToItemMessage(int value) : base(value)
        {
        }
    }
}
