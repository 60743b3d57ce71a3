/*
 * Messenger message carrying a string Value to recipients registered for this type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace IXVOTRO.Messages.LanguageChange
{
    public class LanguageChangeMessage : ValueChangedMessage<string>
    {
        public LanguageChangeMessage(string value) : base(value)
        {
        }
    }
}
