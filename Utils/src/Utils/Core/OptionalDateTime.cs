/*
 * Serializable date that may be absent: Exists decides whether ToDate gives the date part or null,
 * and whether ToText gives yyyy-MM-dd text or an empty string.
 */
using Newtonsoft.Json;
using System;

namespace Utils.Core
{
    [Serializable]
    public class OptionalDateTime
    {
        public bool Exists;
        /// <summary>
        /// Undefined is only stored; nothing here reads it.
        /// </summary>
        public bool Undefined;
        public DateTime Value;

        public OptionalDateTime() { }
        public OptionalDateTime(bool exists, bool undefined, DateTime value)
        {
            Exists = exists;
            Undefined = undefined;
            Value = value;
        }

        public DateTime? ToDate() => Exists ? Value.Date : (DateTime?)null;
        public string ToText() => Exists ? Value.ToString("yyyy-MM-dd") : "";
    }
}
