/*
 * Holds the display text for a confirmation window that shows two Material entries, A and B, side
 * by side. The window closes with true when Yes is chosen and false when No is chosen. Initialize
 * must be called with both materials so the eight properties are filled before the window shows
 * them.
 */
using Foundation;
using Foundation.Windows;

namespace Tortatia.MoMoney
{
    public class ConfirmReplaceViewModel : NotifyObject
    {
        public string SystemA { get; private set; }
        public string LineNumA { get; private set; }
        public string CountA { get; private set; }
        public string ProductA { get; private set; }
        public string SystemB { get; private set; }
        public string LineNumB { get; private set; }
        public string CountB { get; private set; }
        public string ProductB { get; private set; }

        public DelegateCommand YesCommand { get; }
        public DelegateCommand NoCommand { get; }

        public ConfirmReplaceViewModel()
        {
            YesCommand = new DelegateCommand(() => UIService.CloseWindow(this, true));
            NoCommand = new DelegateCommand(() => UIService.CloseWindow(this, false));
        }

        public void Initialize(Material original, Material material)
        {
            SystemA = original.SystemName;
            LineNumA = original.LineNum.ToString();
            CountA = original.Count.ToString();
            ProductA = original.Product;
            SystemB = material.SystemName;
            LineNumB = material.LineNum.ToString();
            CountB = material.Count.ToString();
            ProductB = material.Product;
            // The setters raise no change notice themselves, so NotifyAll runs once, after all
            // eight properties are set.
            NotifyAll();
        }
    }
}
