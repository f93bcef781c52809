/*
 * Thin view model exposing an AcqPositionModel for binding; the constructor leaves PositionModel
 * null.
 */
using LanbeFen.MainParamCtrls.Models;

namespace LanbeFen.MainParamCtrls.ViewModels
{
    public class AcqPositionViewModel : BaseViewModel
    {
        public AcqPositionViewModel()
        {

        }

        public AcqPositionModel PositionModel { get; set; }
    }
}
