using System;
using System.Xml;

namespace Solletia.Basic
{
    public static class DateAndTime
    {
        /// <summary>
        /// Reads an xs:dateTime text of a SOAP message. isUTC: the text is universal time and is
        /// given back as local time. Empty or unreadable text gives DateTime.MinValue.
        /// </summary>
        public static DateTime Convert_DateTime_FromSOAP(string u_Value, bool isUTC)
        {
            if (string.IsNullOrWhiteSpace(u_Value)) { return DateTime.MinValue; }
            try
            {
                if (isUTC)
                {
                    return XmlConvert.ToDateTime(u_Value, XmlDateTimeSerializationMode.Utc).ToLocalTime();
                }
                return XmlConvert.ToDateTime(u_Value, XmlDateTimeSerializationMode.Unspecified);
            }
            catch (FormatException)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Writes the time as xs:dateTime text for a SOAP message.
        /// </summary>
        public static string Convert_DateTime_ToSOAP(DateTime u_Value)
        {
            return XmlConvert.ToString(u_Value, XmlDateTimeSerializationMode.Unspecified);
        }

        public static string FormatDateWithSeconds(DateTime u_Value)
        {
            return u_Value.ToString("dd.MM.yyyy HH:mm:ss");
        }
    }
}
