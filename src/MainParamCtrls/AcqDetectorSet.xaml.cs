/*
 * Fills the detector settings slot among the scan parameter controls. It gives the host a fixed
 * display name and the ID AcqDetectorSet, and keeps whatever event handle the host assigns. It
 * answers null for every parameter query and ignores change notifications from other controls.
 */
using NovelMedicalPlatformConfigNS;
using NovelSPECTAcqDefine;
using NovelSPECTScanGeneralControl;
using NovelUILib;
using System.Windows;
using System.Windows.Controls;

namespace LanbeFen.MainParamCtrls
{
    /// <summary>
    /// AcqDetectorSet.xaml 的交互逻辑
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class AcqDetectorSet : UserControl, INovelSPECTScanParamControl
    {
        public AcqDetectorSet()
        {
            InitializeComponent();
        }

        public string ParamControlName { get => "探头设置"; }

        /// <summary>
        /// The ID is a fixed key, separate from the display text above.
        /// </summary>
        public string ParamControlID { get => "AcqDetectorSet"; }

        public object GetParamValue(string paramName)
        {
            return null;
        }

        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
        }

        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle
        {
            get;
            set;
        }
    }
}
