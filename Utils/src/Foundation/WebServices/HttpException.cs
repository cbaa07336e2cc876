/*
 * An exception that carries an HttpError. Every public constructor builds or receives one and
 * hands it to the private constructor, which derives the exception message from it.
 */
using System;

namespace Foundation.WebServices
{
    public class HttpException : Exception
    {
        public HttpError Error;

        public HttpException(int code, string message, string details) : this(new HttpError(code, message, details)) { }

        public HttpException(HttpError error, string details) : this(new HttpError(error.Code, error.Message, details)) { }

        public HttpException(HttpError error) : this(null, error) { }

        public HttpException(Exception ex) : this(ex, new HttpError(ex)) { }

        private HttpException(Exception innerException, HttpError error) : base(CreateMessage(error), innerException)
        {
            Error = error;
        }

        private static string CreateMessage(HttpError error)
        {
            // Details are left out when empty or equal to the message. InvalidUser gives "401:
            // Authentication failed (Invalid user)", and a wrapped exception gives "520: "
            // followed by its message.
            if (string.IsNullOrEmpty(error.Details) || error.Details == error.Message)
            {
                return $"{error.Code}: {error.Message}";
            }

            return $"{error.Code}: {error.Message} ({error.Details})";
        }
    }
}
