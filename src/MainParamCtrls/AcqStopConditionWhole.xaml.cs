/*
 * Stop-condition panel whose spin buttons report the start position through the parameter event
 * handle that AcqMainCtrl passes down. Losing focus on the termination box runs the
 * termination-position command of the inherited view model's AcqPositionModel.
 */
using NovelLogManagement;
using LanbeFen.GatingParamCtrls;
using NovelSPECTScanGeneralControl;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanbeFen.MainParamCtrls
{
    /// <summary>
    /// AcqStopConditionWhole.xaml 的交互逻辑
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class AcqStopConditionWhole : UserControl, INovelSPECTScanParamControl
    {
        public AcqStopConditionWhole()
        {
            InitializeComponent();
            // All four up/down buttons share one handler, so stepping either the start value or
            // the termination value sends the same report.
            dScanStartingPosition.DownButton.Click += new RoutedEventHandler(AcqStopConditionWholeUpOrDownButton_Click);
            dScanStartingPosition.UpButton.Click += new RoutedEventHandler(AcqStopConditionWholeUpOrDownButton_Click);
            dScanningTerminationPosition.DownButton.Click += new RoutedEventHandler(AcqStopConditionWholeUpOrDownButton_Click);
            dScanningTerminationPosition.UpButton.Click += new RoutedEventHandler(AcqStopConditionWholeUpOrDownButton_Click);
        }

        private void AcqStopConditionWholeUpOrDownButton_Click(object sender, RoutedEventArgs e)
        {
            // A change is sent only when scanForword is checked and a handle has been assigned. It
            // always carries dScanStartingPosition.Value under the name StartPosition, even when a
            // termination button was clicked.
            if (scanForword.IsChecked == true)
            {
                if (ParamControlEventHandle != null)
                    ParamControlEventHandle.OnParamChanged(this, "StartPosition", dScanStartingPosition.Value);
            }
        }
        #region 实现INovelSPECTScanParamControl接口
        /// <summary>
        /// 参数编号 
        /// </summary>
        public string ParamControlName
        {
            get { return "停止条件"; }
        }
        /// <summary>
        /// 参数ID
        /// </summary>
        public string ParamControlID
        {
            get { return "AcqStopConditionWhole"; }
        }
        /// <summary>
        /// 参数变化手，由AcqWidget轮化派发给各参数面板
        /// </summary>
        /// <param name="sourceParamControl">触发参数变化的原始参数面板</param>
        /// <param name="paramName">变化参数名</param>
        /// <param name="paramData">变化参数数据</param>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
            try
            {
                switch (paramName)
                {
                    case "dFOV":
                        break;
                }
            }
            catch (Exception ex)
            {
                NovelLog.WriteLog(Log4NetLevel.Error, "LansaDexStation", "RespondParamChanged", "RespondParamChanged catch ex, error: {0}", ex.Message);
            }
        }
        public object GetParamValue(string paramName)
        {
            return null;
        }
        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle { get; set; }
        #endregion

        /// <summary>
        /// The null-conditional chain makes this do nothing when the DataContext is not an
        /// AcqMainCtrlViewModel or has no AcqPositionModel.
        /// </summary>
        private void DScanningTerminationPosition_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as LanbeFen.MainParamCtrls.ViewModels.AcqMainCtrlViewModel)?.AcqPositionModel?.DScanningTerminationPositionChanged.Execute(null);
        }
    }
}
