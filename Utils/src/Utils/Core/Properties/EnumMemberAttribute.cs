using System;

namespace Utils.Core.Properties
{
    /// <summary>
    /// The text an enum member is shown with, where its name is not fit to show ("PIN/LCD" for
    /// PIN_LCD).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMemberAttribute : Attribute
    {
        public string Value { get; }

        public EnumMemberAttribute(string value)
        {
            Value = value;
        }
    }
}
