using System;

namespace Foundation.Windows
{
    /// <summary>
    /// The user interface behind UIService: windows for view models, message boxes, the colour
    /// picker and the UI thread.
    /// </summary>
    public interface IUIService
    {
        bool? OpenWindow(object viewModel, bool modal);

        void CloseWindow(object viewModel, bool? result);

        System.Drawing.Color? PickColor(System.Drawing.Color current);

        UIServiceResult ShowInformation(string message, string caption, UIServiceButtons? buttons = null);

        UIServiceResult ShowWarning(string message, string caption, UIServiceButtons? buttons = null);

        UIServiceResult ShowError(string message, string caption, UIServiceButtons? buttons = null);

        UIServiceResult ShowQuestion(string message, string caption, UIServiceButtons? buttons = null);

        bool YesNo(string message, string caption);

        void InvokeMain(Action action);

        void InvokeMainAsync(Action action);

        void ShowProgress(Action action);

        object GetWpfControl(object viewModel);
    }
}
