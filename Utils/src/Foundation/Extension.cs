/*
 * Small extension helpers for lists, float comparisons, waiting on tasks and cutting strings; the
 * float comparisons forward to MathService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Foundation
{
    public static partial class Extension
    {
        public static IEnumerable<T> Middle<T>(this IList<T> items, int skipFirst, int skipLast)
        {
            // Skipping more items than exist gives an empty result rather than a negative count; 5
            // items with skipFirst 1 and skipLast 1 take 3, items 1 to 3.
            var middleCount = Math.Max(0, items.Count - skipFirst - skipLast);
            return items
                .Skip(skipFirst)
                .Take(middleCount);
        }

        public static bool AlmostEqualsTo(this float a, float b, float delta = Utils.Core.Utility.EPSILON)
        {
            return MathService.AlmostEquals(a, b, delta);
        }

        public static bool AlmostNotEqualsTo(this float a, float b)
        {
            return !MathService.Equals(a, b);
        }

        public static bool AlmostZero(this float a)
        {
            return MathService.Equals(a, 0);
        }

        public static bool AlmostZero(this double a)
        {
            return MathService.Equals(a, 0);
        }

        public static bool AlmostNotZero(this float a)
        {
            return !MathService.Equals(a, 0);
        }
        
        /// <summary>
        /// On timeout this returns default(T) while the task keeps running; a faulted task makes
        /// Wait throw AggregateException.
        /// </summary>
        public static T WaitResult<T>(this System.Threading.Tasks.Task<T> task,int millissecondsTimeout)
        {
            if (!task.Wait(millissecondsTimeout))
                return default(T);
            return task.Result;
        }
        
        public static T WaitResult<T>(this System.Threading.Tasks.Task<T> task)
        {
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Returns at most length characters: "abcdef".Left(3) is "abc" and "ab".Left(3) is "ab";
        /// null stays null.
        /// </summary>
        public static string Left(this string value, int length)
        {
            if (value == null)
                return value;
            return value.Substring(0, Math.Min(length, value.Length));
        }

        public static string RemoveCrLf(this string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;
            // Newlines are dropped before carriage returns become spaces, so "a\r\nb" becomes "a
            // b" and "a\nb" becomes "ab".
            return value.Replace("\n", "").Replace("\r"," ");
        }
    }
}
