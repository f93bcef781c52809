/*
 * Base for view models: RaisePropertyChanged tells bindings that the named property changed, and
 * does nothing when no handler is attached.
 */
namespace LanbeFen.GatingParamCtrls.ViewModel
{
    using System.ComponentModel;
    public class ViewModuleBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
