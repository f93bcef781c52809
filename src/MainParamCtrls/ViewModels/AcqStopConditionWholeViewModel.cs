/*
 * View model pairing a whole-body stop-condition model with a NovelWholeBodyScanStopCriteria
 * record; the constructor leaves both unset.
 */
using LanbeFen.MainParamCtrls.Models;

namespace LanbeFen.MainParamCtrls.ViewModels
{
    public class AcqStopConditionWholeViewModel : BaseViewModel
    {
        public AcqStopConditionWholeModel AcqStopCondition { get; set; }
        public NovelSPECTAcqDefine.NovelWholeBodyScanStopCriteria stopCriteria { get; set; }

        public AcqStopConditionWholeViewModel()
        {
           
        }
    }
}
