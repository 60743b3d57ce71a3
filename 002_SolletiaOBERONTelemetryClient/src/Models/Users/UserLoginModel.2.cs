namespace Solletia.OBERON.TelemetryClient.Models.Users
{
    /// <summary>
    /// Model používateľa.
    /// </summary>
    public class UserLoginModel
    {
        /// <summary>
        /// Emailová adresa používateľa.
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Heslo používateľa.
        /// </summary>
        public string Password { get; set; }
    }
}
