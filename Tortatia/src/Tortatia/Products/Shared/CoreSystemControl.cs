/*
 * Edit session for a core system: the constructor keeps the original, makes a clone for editing
 * and reads the current count from the system reference. Accept attaches the clone to that
 * reference, initializes it and writes the count back. Create supplies a notebook control, which
 * CreateWinFormsControl converts for WinForms.
 */
using Utils.Windows;
using Utils.Windows.WinForms;
using Factory = Utils.Windows.Factory;
using WinForms = System.Windows.Forms;

namespace Tortatia.Products.Shared
{
    public class CoreSystemControl
    {
        protected CoreSystem CloneSystem;
        public int Count;
        protected CoreSystem EditedSystem;
        public string Title;

        public CoreSystemControl(CoreSystem system)
        {
            EditedSystem = system;
            CloneSystem = system.Clone();
            Count = system.SystemRef.GetCount();
        }

        public virtual void Initialize()
        {
        }

        public virtual void Accept()
        {
            CloneSystem.ReLink();
            CloneSystem.Initialize();
            CloneSystem.SystemRef.SetCount(Count);
        }

        public virtual Control Create()
        {
            return Factory.Current.CreateNotebook();
        }

        public virtual WinForms.Control CreateWinFormsControl()
        {
            return WinFormsFactory.ToWinForms(Create());
        }

        public void SetTitle(string title)
        {
            Title = title;
        }
    }
}
