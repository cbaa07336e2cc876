/*
 * Runs one action at a time on a background thread and exposes Running, NotRunning and Message for
 * binding. The properties do not notify by themselves; Run and SetMessage raise PropertyChanged
 * for all three after each change.
 */
using System;
using System.ComponentModel;

namespace Foundation
{
    public class ProgressViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool Running { get; set; }
        public bool NotRunning => !Running;
        public string Message { get; set; }

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Run(Action action)
        {
            // A call made while an action is running is ignored, not queued.
            if (Running)
                return;
            Running = true;
            NotifyAll();
            var worker = new BackgroundWorker();
            // RunWorkerCompleted fires whether the action finishes or throws, so Running is reset
            // in both cases; the exception itself is not passed on.
            worker.RunWorkerCompleted += (sender, args) =>
            {
                Running = false;
                NotifyAll();
            };
            worker.DoWork += (sender,args) =>
            {
                action.Invoke();
            };
            worker.RunWorkerAsync();
        }

        public void SetMessage(string message)
        {
            // The action may call this, in which case PropertyChanged is raised on the worker
            // thread.
            Message = message;
            NotifyAll();
        }

        private void NotifyAll()
        {
            OnPropertyChanged(nameof(Running));
            OnPropertyChanged(nameof(NotRunning));
            OnPropertyChanged(nameof(Message));

        }
    }
}
