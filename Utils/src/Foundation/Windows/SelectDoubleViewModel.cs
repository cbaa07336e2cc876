/*
 * Backs a dialog asking for a number. The commands close the window through UIService, passing
 * true on accept and false on cancel, and only accept runs AcceptAction.
 */
using System;

namespace Foundation.Windows
{
    public class SelectDoubleViewModel : NotifyObject
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public double Value { get; set; }
        public DelegateCommand AcceptCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public Action AcceptAction;

        public SelectDoubleViewModel()
        {
            AcceptCommand = new DelegateCommand(Accept);
            CancelCommand = new DelegateCommand(Cancel);
        }

        /// <summary>
        /// The window is closed before AcceptAction runs; a null action is skipped.
        /// </summary>
        void Accept()
        {
            UIService.CloseWindow(this, true);
            AcceptAction?.Invoke();
        }
        void Cancel()
        {
            UIService.CloseWindow(this, false);
        }
    }
}
