/*
 * Shared base for the view models. It raises PropertyChanged for bindings and implements
 * IDataErrorInfo by running the NumberRule attributes found on the named property. WPF queries the
 * indexer for each bound property, and the first failing rule's ErrorInfo becomes the error text.
 */
using LanbeFen.MainParamCtrls.Utils.SeldaVia;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LanbeFen.MainParamCtrls.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        public BaseViewModel()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null, meaning no error, when the property doesn't exist or all its NumberRule
        /// attributes pass. Attributes of any other type are ignored.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                PropertyInfo propertyInfo = this.GetType().GetProperty(propertyName);
                if (propertyInfo != null)
                {
                    var value = propertyInfo.GetValue(this, null);
                    var attributes = propertyInfo.GetCustomAttributes(false);
                    foreach (var attribute in attributes)
                    {
                        NumberRule numberRule = attribute as NumberRule;
                        if (numberRule != null)
                        {
                            if (!numberRule.IsValidation(value))
                            {
                                // Error keeps the most recent failure message until another
                                // failure overwrites it.
                                this.error = numberRule.ErrorInfo;
                                return this.error;
                            }
                        }
                    }
                }
                return null;
            }
           
        }

        private string error;
        public string Error => error;
        
       

       
    }
}
