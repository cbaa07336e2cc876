/*
 * Builds a table, once per instance, of T's public methods that carry HttpRouteAttribute. Lookups
 * between method names, URL names and MethodInfo scan that table, and each returns null when
 * nothing matches.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Foundation.WebServices
{
    public class HttpRoutesManager<T>
    {
        private readonly Dictionary<string, HttpRoute> Routes = new Dictionary<string, HttpRoute>();

        public HttpRoutesManager()
        {
            var t = typeof(T);
            var methods = t.GetMethods();
            foreach (var method in methods)
            {
                var attributes = method.GetCustomAttributes(typeof(HttpRouteAttribute), true);
                foreach (HttpRouteAttribute attribute in attributes)
                {
                    // The table is keyed by method name, so for overloads or several attributes on
                    // one method, the last one seen replaces earlier entries.
                    Routes[method.Name] = new HttpRoute { MethodInfo = method, UrlName = attribute.Name };
                }
            }
        }

        public MethodInfo GetMethodInfoFromMethodName(string methodName)
        {
            foreach (var r in Routes.Values)
            {
                if (r.MethodInfo.Name == methodName)
                {
                    return r.MethodInfo;
                }
            }

            return null;
        }

        public MethodInfo GetMethodInfoFromUrl(string url)
        {
            foreach (var r in Routes.Values)
            {
                // The match is exact and case-sensitive. If two methods share a URL name,
                // whichever the dictionary enumerates first wins.
                if (r.UrlName == url)
                {
                    return r.MethodInfo;
                }
            }

            return null;
        }

        public string GetUrlName(string methodName)
        {
            foreach (var r in Routes.Values)
            {
                if (r.MethodInfo.Name == methodName)
                {
                    return r.UrlName;
                }
            }

            return null;
        }
    }
}
