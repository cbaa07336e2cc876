/*
 * Pairs a reflected handler method with the URL name it answers to.
 */
using System.Reflection;

namespace Foundation.WebServices
{
    public class HttpRoute
    {
        public MethodInfo MethodInfo;
        public string UrlName;
    }
}
