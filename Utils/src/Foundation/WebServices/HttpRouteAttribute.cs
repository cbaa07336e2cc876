/*
 * Marks a method as a web route; Name is the URL it is looked up by.
 */
using System;

namespace Foundation.WebServices
{
    public class HttpRouteAttribute : Attribute
    {
        public string Name;

        public HttpRouteAttribute(string name)
        {
            Name = name;
        }
    }
}
