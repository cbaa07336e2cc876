/*
 * Holds the user, password and secret that HttpServiceProvider stores per request context through
 * SetCredentials.
 */
namespace Foundation.WebServices
{
    public class HttpCredentials
    {
        public string User;
        public string Password;
        public string Secret;

        public HttpCredentials(string user, string password, string secret)
        {
            User = user;
            Password = password;
            Secret = secret;
        }
    }
}
