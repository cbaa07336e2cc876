/*
 * Describes a failed web service call with a status code, message, details and an optional stack
 * trace. The static fields are shared predefined errors, so changing a field of one affects every
 * later use. HttpServiceProvider serializes instances to JSON as the error response body.
 */
namespace Foundation.WebServices
{
    public class HttpError
    {
        public static HttpError InvalidUser = new HttpError(401, "Authentication failed", "Invalid user");
        public static HttpError InvalidPassword = new HttpError(401, "Authentication failed", "Invalid password");
        public static HttpError UserNotActivated = new HttpError(401, "Authentication failed", "User is not activated");
        public static HttpError UserNotRegistered = new HttpError(401, "Authentication failed", "User is not registered");

        public static HttpError InvalidClientVersion = new HttpError(403, "Forbidden", "User is not registered");

        public static HttpError ConnectionFailure = new HttpError(404, "Connection failed", "Connection failure");
        public static HttpError NameResolutionFailure = new HttpError(404, "Connection failed", "Name resolution failure");

        public static HttpError Timeout = new HttpError(408, "Request timeout", "Request timeout");
        public static HttpError RequestCanceled = new HttpError(408, "Request canceled", "Request canceled");

        public static HttpError UnknownError = new HttpError(520, "Unknown error", "Unknown error");
        public static HttpError UnknownResource = new HttpError(520, "Unknown resource", "Unknown resource");

        public int Code;
        public string Message;
        public string Details;
        public string StackTrace;

        /// <summary>
        /// A null StackTrace concatenates as empty text.
        /// </summary>
        public string FullMessage => ShortMessage + "\n\n" + StackTrace;

        /// <summary>
        /// For InvalidUser this is "401: Authentication failed", a blank line, then "Invalid user".
        /// </summary>
        public string ShortMessage => $"{Code}: {Message}\n\n{Details}";

        public HttpError() : this(520, "Unknown error", "") { }

        public HttpError(int code, string message, string details, string stackTrace = null)
        {
            Code = code;
            Message = message;
            Details = details;
            StackTrace = stackTrace;
        }

        /// <summary>
        /// The exception's message fills both Message and Details, and its stack trace is kept.
        /// </summary>
        public HttpError(System.Exception ex) : this(520, ex.Message, ex.Message, ex.StackTrace)
        {
        }
    }
}
