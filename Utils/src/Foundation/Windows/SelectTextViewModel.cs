/*
 * Backs a text-entry dialog. AcceptCommand closes the window through UIService with true and then
 * runs AcceptAction if one is set. CancelCommand closes it with false. Casing starts as Normal.
 */
using System;

namespace Foundation.Windows
{
    public class SelectTextViewModel : NotifyObject
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Text { get; set; }
        public DelegateCommand AcceptCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public Action AcceptAction;
        /// <summary>
        /// Stored only; nothing in this class applies it to Text.
        /// </summary>
        public CasingEnum Casing { get; set; }

        public SelectTextViewModel()
        {
            Casing = CasingEnum.Normal;
            AcceptCommand = new DelegateCommand(Accept);
            CancelCommand = new DelegateCommand(Cancel);
        }

        void Accept()
        {
            UIService.CloseWindow(this, true);
            AcceptAction?.Invoke();
        }
        /// <summary>
        /// Cancel never runs AcceptAction.
        /// </summary>
        void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        public enum CasingEnum
        {
            Normal,
            Upper,
            Lower
        }
    }
}
