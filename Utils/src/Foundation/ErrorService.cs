/*
 * Routes reported exceptions to one global handler set by Initialize; until Initialize is called,
 * LogError does nothing.
 */
using System;

namespace Foundation
{
    public static class ErrorService
    {
        private static Action<Exception> Action { get; set; }

        /// <summary>
        /// Replaces any handler set before.
        /// </summary>
        public static void Initialize(Action<Exception> action)
        {
            Action = action;
        }
        
        public static void LogError(Exception ex)
        {
            Action?.Invoke(ex);
        }
    }
}
