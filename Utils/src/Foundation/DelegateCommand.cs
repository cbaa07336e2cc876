/*
 * Adapts delegates to ICommand for binding, in an untyped form and in a form typed on the command
 * parameter. A command with no predicate can always execute. CanExecuteChanged is raised only by
 * RaiseCanExecuteChanged. The owner must therefore call it whenever the predicate's result may
 * have changed, so that bound controls query CanExecute again.
 */
using System;
using System.Windows.Input;

namespace Foundation
{
    public class DelegateCommand : ICommand
    {
        private readonly Func<bool> _CanExecute;
        private readonly Action _Execute;

        public DelegateCommand(Action execute)
        {
            _Execute = execute;
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            _Execute = execute;
            _CanExecute = canExecute;
        }

        /// <summary>
        /// The parameter is ignored because the action takes none.
        /// </summary>
        public void Execute(object parameter)
        {
            _Execute.Invoke();
        }

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute.Invoke();
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DelegateCommand<T> : ICommand
    {
        private readonly Predicate<T> _CanExecute;
        private readonly Action<T> _Execute;

        public DelegateCommand(Action<T> execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action<T> execute,Predicate<T> canExecute)
        {
            _Execute = execute;
            _CanExecute = canExecute;
        }

        /// <summary>
        /// Casts directly, so unlike CanExecute, a non-null parameter of another type throws
        /// InvalidCastException.
        /// </summary>
        public void Execute(object parameter)
        {
            Execute((T) parameter);
        }

        /// <summary>
        /// The ICommand overload forwards to the typed overload; a parameter that is not a T, such
        /// as the null a binding passes before its parameter is set, is given as default(T).
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return CanExecute(parameter is T value ? value : default);
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Typed entry point, also reached through the object overload.
        /// </summary>
        public bool CanExecute(T parameter)
        {
            return _CanExecute == null || _CanExecute.Invoke(parameter);
        }

        public void Execute(T parameter)
        {
            _Execute.Invoke(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
