/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF ICommand. Without a
 * predicate, CanExecute always returns true. CanExecuteChanged subscribes handlers to
 * CommandManager.RequerySuggested, so WPF re-checks CanExecute on its own requery events; this
 * class raises nothing itself.
 */
namespace LanbeFen.GatingParamCtrls.ViewModel
{
    using System;
    using System.Windows.Input;
    public class RelayCommand : ICommand
    {
        private readonly Action<object> ExecuteAction;
        private readonly Predicate<object> CanExecuteAction;

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteAction(parameter);
        }

        public void Execute(object parameter)
        {
            ExecuteAction(parameter);
        }

        public RelayCommand(Action<object> execute) : this(execute, _ => true)
        {
        }

        public RelayCommand(Action<object> action, Predicate<object> canExecute)
        {
            this.ExecuteAction = action;
            this.CanExecuteAction = canExecute;
        }
    }
}
