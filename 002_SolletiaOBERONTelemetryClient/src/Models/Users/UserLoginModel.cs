namespace Solletia.OBERON.TelemetryClient.Models.Users
{
    /// <summary>
    /// Credentials for sign-in; both fields are expected to be set.
    /// </summary>
    public class UserLoginModel
    {
        public string Email { get; set; } = null!;

        public string Password { get; set; } = null!;
    }
}
