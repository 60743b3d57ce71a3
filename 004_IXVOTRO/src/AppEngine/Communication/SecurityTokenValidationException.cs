/*
 * Plain Exception subclass that adds no members of its own: its four constructors pass a message,
 * an inner exception or serialization data straight to Exception, so callers can catch this
 * failure by its type alone.
 */
using System;
using System.Runtime.Serialization;

namespace IXVOTRO.AppEngine.Communication
{
    [Serializable]
    internal class SecurityTokenValidationException : Exception
    {
        public SecurityTokenValidationException()
        {
        }

        public SecurityTokenValidationException(string message) : base(message)
        {
        }

        public SecurityTokenValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected SecurityTokenValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
