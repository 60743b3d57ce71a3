/*
 * Messenger message whose Value carries a shipping Package to recipients of this type.
 */
using Solletia.OBERON.Shared.Common.Shipping;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.Common.Shipping
{
    public class PackageEditMessage : ValueChangedMessage<Package>
    {
        public PackageEditMessage(Package value) : base(value)
        {
        }
    }
}
