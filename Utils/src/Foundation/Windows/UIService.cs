/*
 * A static front for user-interface actions that forwards each call to the IUIService given to
 * Initialize. With no service set, calls do nothing and return defaults: false for windows and
 * YesNo, OK for message boxes, and null for colors and controls.
 */
using System;

namespace Foundation.Windows
{
    public static class UIService
    {
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public static bool UserInteractive { get; set; }

        private static IUIService CurrentService { get; set; }

        /// <summary>
        /// A later call replaces the service for all callers, and passing null restores the default
        /// behavior.
        /// </summary>
        public static void Initialize(IUIService service)
        {
            CurrentService = service;
        }

        public static bool OpenWindow(object viewModel)
        {
            // This overload always opens the window as a dialog.
            return CurrentService?.OpenWindow(viewModel, true) ?? false;
        }

        public static bool OpenWindow(object viewModel, bool asDialog)
        {
            return CurrentService?.OpenWindow(viewModel, asDialog) ?? false;
        }

        public static void CloseWindow(object viewModel, bool? result)
        {
            CurrentService?.CloseWindow(viewModel, result);
        }

        public static System.Drawing.Color? PickColor(System.Drawing.Color current)
        {
            return CurrentService?.PickColor(current);
        }

        public static UIServiceResult ShowInformation(string message, string caption = "", UIServiceButtons? buttons = null)
        {
            return CurrentService?.ShowInformation(message, caption, buttons) ?? UIServiceResult.OK;
        }

        public static UIServiceResult ShowWarning(string message, string caption = "", UIServiceButtons? buttons = null)
        {
            return CurrentService?.ShowWarning(message, caption, buttons) ?? UIServiceResult.OK;
        }

        public static UIServiceResult ShowError(string message, string caption = "", UIServiceButtons? buttons = null)
        {
            return CurrentService?.ShowError(message, caption, buttons) ?? UIServiceResult.OK;
        }

        public static UIServiceResult ShowQuestion(string message, string caption = "", UIServiceButtons? buttons = null)
        {
            return CurrentService?.ShowQuestion(message, caption, buttons) ?? UIServiceResult.OK;
        }

        public static bool YesNo(string message, string caption)
        {
            return CurrentService?.YesNo(message, caption) ?? false;
        }

        public static void InvokeMain(Action action)
        {
            // Without a service, the action is never run.
            CurrentService?.InvokeMain(action);
        }

        public static void InvokeMainAsync(Action action)
        {
            CurrentService?.InvokeMainAsync(action);
        }

        public static void ShowProgress(System.Action action)
        {
            CurrentService?.ShowProgress(action);
        }

        public static object GetWpfControl(object viewModel)
        {
            return CurrentService?.GetWpfControl(viewModel);
        }
    }
}
