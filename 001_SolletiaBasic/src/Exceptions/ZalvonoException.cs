using System;
using System.Text;

namespace Solletia.Basic.Exceptions
{
    /// <summary>
    /// Result of an operation, handed back instead of thrown: Result tells success, Message and
    /// ErrNumber tell why not. A warning keeps Result as it is and only adds its text. Throw is
    /// the one member that really throws.
    /// </summary>
    public class ZalvonoException
    {
        public enum enm_ExceptionTypes
        {
            _NONE = 0,
            Other = 1,
            InvalidParameter = 2,
            UserMessage = 3,
            Automatic = 4,
            SystemInformation = 5,
            System = 6,
            Warning = 7
        }

        #region Properties
        public bool Result { get; set; }
        public string Message { get; set; } = string.Empty;
        public int ErrNumber { get; set; }
        public bool IsWarning { get; private set; }
        public enm_ExceptionTypes ExceptionType { get; set; }
        public Exception InnerException { get; set; }
        #endregion

        #region Functions
        /// <summary>
        /// Not yet successful: Result false, no message.
        /// </summary>
        public static ZalvonoException GetDefault()
        {
            return new ZalvonoException();
        }

        public static ZalvonoException GetOK()
        {
            return new ZalvonoException() { Result = true };
        }

        /// <summary>
        /// An error result (Result false) with its text, number, type and the exception behind it.
        /// </summary>
        public static ZalvonoException Get(string u_Text, int u_Key = 0, enm_ExceptionTypes u_ExType = enm_ExceptionTypes._NONE, Exception u_InnerException = null)
        {
            return new ZalvonoException() { Message = u_Text ?? string.Empty, ErrNumber = u_Key, ExceptionType = u_ExType, InnerException = u_InnerException };
        }

        public static ZalvonoException Get(string u_Text, Exception u_InnerException)
        {
            return Get(u_Text, 0, enm_ExceptionTypes._NONE, u_InnerException);
        }

        /// <summary>
        /// Throws an exception with the text; the number travels in its Data under "ErrNumber".
        /// </summary>
        public static void Throw(string u_Text, int u_Key = 0)
        {
            Exception lc_Exception = new Exception(u_Text);
            lc_Exception.Data[nameof(ErrNumber)] = u_Key;
            throw lc_Exception;
        }

        /// <summary>
        /// Marks the result as a warning and adds the text on a new line; Result stays as it is.
        /// </summary>
        public ZalvonoException SetWarning(string u_Text, int u_Key = 0)
        {
            Message = string.IsNullOrEmpty(Message) ? u_Text : Message + Environment.NewLine + u_Text;
            ErrNumber = u_Key;
            IsWarning = true;
            ExceptionType = enm_ExceptionTypes.Warning;
            return this;
        }

        /// <summary>
        /// The message followed by the messages of the inner exceptions, one per line.
        /// </summary>
        public string GetFullMessage()
        {
            StringBuilder lc_Text = new StringBuilder(Message);
            for (Exception lc_Inner = InnerException; lc_Inner != null; lc_Inner = lc_Inner.InnerException)
            {
                if (lc_Text.Length > 0) { lc_Text.AppendLine(); }
                lc_Text.Append(lc_Inner.Message);
            }
            return lc_Text.ToString();
        }

        public override string ToString()
        {
            return GetFullMessage();
        }
        #endregion
    }

    /// <summary>
    /// Error numbers set by the libraries.
    /// </summary>
    public enum enm_ErrNumbers
    {
        en_VATRates_TestDocumentRate = 1101
    }
}
