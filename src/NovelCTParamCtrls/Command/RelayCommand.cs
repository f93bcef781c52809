/*
 * Adapts delegates to WPF's ICommand. Execute passes the command parameter to the stored action,
 * and CanExecute asks the optional predicate. The class raises no change notification itself;
 * CanExecuteChanged is tied to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
 * its own input events.
 */
using System;
using System.Windows.Input;

namespace LanbeFen.NovelCTParamCtrls.Command
{
   public class RelayCommand:ICommand
    {
        private readonly Action<Object> m_excute;

        private readonly Predicate<object> m_canExcute;
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Without a predicate the command is always executable.
        /// </summary>
        public RelayCommand(Action<Object> excute) {
            m_excute = excute;

        }

        public RelayCommand(Action<Object> excute, Predicate<Object> canExcute) {
            m_excute = excute;
            m_canExcute = canExcute;
           
        }
       
        public bool CanExecute(object parameter)
        {
            // A missing predicate answers true for any parameter, null included.
            if (m_canExcute == null)
            {
                return true;
            }
            else
            {
                return m_canExcute(parameter);
            }
        }
        public void Execute(object parameter)
        {
            // Neither constructor checks for null, so a null action throws here rather than at
            // construction.
            m_excute(parameter);
        }

        /// <summary>
        /// This separately named event forwards subscriptions to CommandManager.RequerySuggested,
        /// as CanExecuteChanged above does.
        /// </summary>
        public event EventHandler CanExcuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
