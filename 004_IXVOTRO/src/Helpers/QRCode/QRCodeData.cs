using System;
using Newtonsoft.Json;
using Solletia.Basic.Exceptions;

namespace Solletia.OBERON.Devices.QRCode
{
    /// <summary>
    /// Údaje pripojenia k webovej službe prenášané QR kódom: adresa, používateľ, heslo a SSL.
    /// Text QR kódu je JSON objekt s týmito štyrmi vlastnosťami; nič sa nešifruje.
    /// </summary>
    public class QRCodeData
    {
        public string IPAddress { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsSecure { get; set; }

        /// <summary>
        /// Text pre QR kód, ktorý vytvoril EncryptDataToQRCode.
        /// </summary>
        [JsonIgnore]
        public string EncryptedQRCodeData { get; private set; } = string.Empty;

        public QRCodeData()
        {
            Clear();
        }

        public void Clear()
        {
            IPAddress = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            IsSecure = false;
            EncryptedQRCodeData = string.Empty;
        }

        /// <summary>
        /// Zapíše aktuálne údaje do textu QR kódu (EncryptedQRCodeData).
        /// </summary>
        public ZalvonoException EncryptDataToQRCode()
        {
            ZalvonoException lc_Result = ZalvonoException.GetDefault();
            try
            {
                EncryptedQRCodeData = JsonConvert.SerializeObject(this);
                lc_Result.Result = true;
            }
            catch (Exception ex)
            {
                lc_Result = ZalvonoException.Get(ex.Message);
            }
            return lc_Result;
        }

        /// <summary>
        /// Prečíta údaje pripojenia z textu načítaného QR kódu. Text, ktorý nie je údajom
        /// pripojenia (nemá adresu), vráti chybu a údaje ostanú prázdne.
        /// </summary>
        public ZalvonoException DecodeQRCodeData(string u_QRCodeText)
        {
            ZalvonoException lc_Result = ZalvonoException.GetDefault();
            Clear();
            try
            {
                QRCodeData lc_Data = JsonConvert.DeserializeObject<QRCodeData>(u_QRCodeText ?? string.Empty);
                if (lc_Data == null || string.IsNullOrWhiteSpace(lc_Data.IPAddress))
                {
                    lc_Result = ZalvonoException.Get("QR kód neobsahuje údaje pripojenia k webovej službe.");
                    return lc_Result;
                }
                IPAddress = lc_Data.IPAddress;
                UserName = lc_Data.UserName ?? string.Empty;
                Password = lc_Data.Password ?? string.Empty;
                IsSecure = lc_Data.IsSecure;
                EncryptedQRCodeData = u_QRCodeText;
                lc_Result.Result = true;
            }
            catch (Exception)
            {
                lc_Result = ZalvonoException.Get("QR kód neobsahuje údaje pripojenia k webovej službe.");
            }
            return lc_Result;
        }
    }
}
