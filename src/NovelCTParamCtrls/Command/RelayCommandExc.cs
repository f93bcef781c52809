/*
 * Lets parameterless actions and Task-returning functions act as RelayCommands, ignoring the
 * command parameter.
 */
using System;
using System.Threading.Tasks;

namespace LanbeFen.NovelCTParamCtrls.Command
{
    public class RelayCommandExc:RelayCommand
    {
        private readonly Action excute;
        private readonly Func<Task> excuteTask;
        public RelayCommandExc(Action excute):base(obj=>excute()) {
            this.excute = excute;


        }
        /// <summary>
        /// The async lambda becomes an async void action, so Execute returns at the first await.
        /// </summary>
        public RelayCommandExc(Func<Task> excute) : base(async obj => await excute())
        {
            excuteTask=excute;
        }
        public RelayCommandExc(Action<Object> excute):base(excute)
        {

        }
    }
}
