/*
 * A BaseViewModel subclass that holds only a settable AcqDetectorSetModel for detector settings.
 */
using LanbeFen.MainParamCtrls.Models;

namespace LanbeFen.MainParamCtrls.ViewModels
{
    public class AcqDetectorSetViewModel:BaseViewModel
    {
        public AcqDetectorSetViewModel()
        {

        }
        /// <summary>
        /// 探头参数
        /// </summary>
        public AcqDetectorSetModel AcqDetectorSet { get; set; }
    }
}
