/*
 * Draws the gantry front view and the table side view for the acquisition position section, and
 * relays edits back to the main view model. The constructor adds both view controls to their XAML
 * containers. PushTableImageValue later copies overlap, start position, bed count and direction
 * from an AcqPositionModel into the side view, and PushDetImageValue sets detector positions on
 * the front view. Leaving the start-position box, or pressing Enter in it, runs the view model's
 * CalcTablePositionCommand. The more-parameters button asks the widget set through
 * SetNovelSPECTScanWidget to switch pages.
 */
using NovelSPECTScanGeneralControl;
using NovelSPECTViewControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanbeFen.MainParamCtrls.ViewModels;
using System.ComponentModel;
using NovelSPECTAcqDefine;
using NovelLogManagement;
using LanbeFen.MainParamCtrls.Models;

namespace LanbeFen.MainParamCtrls
{
    /// <summary>
    /// AcqPosition.xaml 的交互逻辑
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class AcqPosition : UserControl, INovelSPECTScanParamControl
    {
        /// <summary>
        /// 探头图像
        /// </summary>
        public NovelSPECTFrontViewControl novelSPECTFrontView = new NovelSPECTFrontViewControl();
        /// <summary>
        /// 分床侧视图
        /// </summary>
        public NovelSPECTSideViewControl SideViewControl = new NovelSPECTSideViewControl();

        /// <summary>
        /// Set by SetNovelSPECTScanWidget and null until then; while it is null, the
        /// more-parameters button does nothing.
        /// </summary>
        public NovelSPECTScanWidget m_novelSPECTScanWidget = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AcqPosition()
        {
            InitializeComponent();
            this.InitGantryImage();
            this.InitTableImage();
            // Called with null, so the null guard in PushTableImageValue leaves the side view at
            // its defaults here.
            this.PushTableImageValue(null);
        }

        /// <summary>
        /// 设置SPECT视窗widget对象
        /// </summary>
        /// <param name="_novelSPECTScanWidget"></param>
        public void SetNovelSPECTScanWidget(NovelSPECTScanWidget _novelSPECTScanWidget)
        {
            m_novelSPECTScanWidget = _novelSPECTScanWidget;
        }

        /// <summary>
        /// 初始化探头图像
        /// </summary>
        private void InitGantryImage()
        {
            novelSPECTFrontView.Width = 170;
            novelSPECTFrontView.Height = 170;
            novelSPECTFrontView.Margin = new Thickness(0, 0, 0, 0);
            DetImageSet.Children.Add(novelSPECTFrontView);
        }

        /// <summary>
        /// 初始化分床侧视图
        /// </summary>
        private void InitTableImage()
        {
            SideViewControl.Width = 300;
            SideViewControl.Height = 150;
            TableImageSet.Children.Add(SideViewControl);
        }

        //监听函数进行图像更新
        /// <summary>
        /// 监听函数 进行探头图像的更新
        /// </summary>
        /// <param name="acqPosition"></param>
        public void PushDetImageValue(AcqPositionModel acqPosition)
        {


            // Passes R1, then X1, Y1, A1 and X2, Y2, A2, in the order SetDetectorPosition takes
            // them.
            novelSPECTFrontView.SetDetectorPosition(
                 acqPosition.R1,
         acqPosition.X1,
         acqPosition.Y1,
         acqPosition.A1,
         acqPosition.X2,
         acqPosition.Y2,
         acqPosition.A2);


        }

        public void PushTableImageValue(AcqPositionModel acqPosition)
        {
            if (acqPosition != null)
            {
                SideViewControl.EventHandler = acqPosition;
                SideViewControl.ScanPositionOverlap = acqPosition.OverlappingRange;
                // The start position is multiplied by ten before it is shown; for example, an
                // AcqStartPosition of 12.5 becomes 125.
                SideViewControl.ScanStartPosition = Convert.ToDouble(acqPosition.AcqStartPosition) * 10;
                SideViewControl.ScanPositionCount = acqPosition.BedNumber;
                // ScanByTableIn is true only when ScanDirection.Equals(0); any other value sets it
                // to false.
                SideViewControl.ScanByTableIn = acqPosition.ScanDirection.Equals(0);
            }
        }
        internal class PatientOrientationsDataSource
        {
            public string Name { get; set; }

            public PatientOrientationsDataSource()
            {

            }
        }
        internal class PatientPositionsList
        {
            public string Name { get; set; }

            public PatientPositionsList()
            {

            }
        }

        /// <summary>
        /// Leaving the start-position box recalculates table positions; this expects the
        /// DataContext to be an AcqMainCtrlViewModel.
        /// </summary>
        private void TablePositionStart_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as AcqMainCtrlViewModel).CalcTablePositionCommand.Execute(null);
        }

        private void TablePositionStart_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter triggers the same recalculation as losing focus, so the value applies without
            // moving focus away.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as AcqMainCtrlViewModel).CalcTablePositionCommand.Execute(null);
            }
        }

        private void MorePositionParam_btn_Click(object sender, RoutedEventArgs e)
        {
            if(m_novelSPECTScanWidget!=null)
            {
                // Asks the widget to switch to position parameter page 1.
                m_novelSPECTScanWidget.TurnToPositionParamPage(1);
            }
        }

        #region 实现INovelSPECTScanParamControl接口
        /// <summary>
        /// 参数编号 
        /// </summary>
        public string ParamControlName
        {
            get { return "位置信息"; }
        }
        /// <summary>
        /// 参数ID
        /// </summary>
        public string ParamControlID
        {
            get { return "AcqPosition"; }
        }
        /// <summary>
        /// 参数变化手，由NovelSPECTScanWidget轮化派发给各参数面板
        /// </summary>
        /// <param name="sourceParamControl">触发参数变化的原始参数面板</param>
        /// <param name="paramName">变化参数名</param>
        /// <param name="paramData">变化参数数据</param>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
        }
        public object GetParamValue(string paramName)
        {
            return null;
        }

        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle { get; set; }
        #endregion
    }
}
