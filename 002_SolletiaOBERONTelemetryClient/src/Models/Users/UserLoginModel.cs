namespace Solletia.OBERON.TelemetryClient.Models.Users
{
    /// <summary>
    /// Credentials for sign-in; both fields are expected to be set.
    /// Model používateľa.
    /// </summary>
    public class UserLoginModel
    {
        /// <summary>
        /// Emailová adresa používateľa.
        /// </summary>
        public string Email { get; set; } = null!;

        /// <summary>
        /// Heslo používateľa.
        /// </summary>
        public string Password { get; set; } = null!;
    }
}
