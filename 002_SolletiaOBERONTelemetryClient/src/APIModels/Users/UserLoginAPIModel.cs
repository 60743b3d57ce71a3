/*
 * Email and password body that User.LoginAPI posts to log in.
 */
namespace Solletia.OBERON.TelemetryClient.APIModels.Users
{
    public class UserLoginAPIModel
    {

        public string Email { get; set; }
        public string Password { get; set; }
}
}
