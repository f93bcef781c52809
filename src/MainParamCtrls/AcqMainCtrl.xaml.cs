/*
 * Builds the main acquisition parameter panel. The constructor regroups the XAML sections into
 * titled NovelSetScanPanel wrappers, then creates an AcqMainCtrlViewModel and makes it the
 * DataContext. Parameter changes broadcast to this panel arrive in RespondParamChanged, which
 * writes them into the view model's AcqPositionModel. The view model calls back through
 * OnPostionAction so the embedded PositionControl redraws its table side view from that same
 * model. The scan widget and the event handle are passed down to the embedded position and
 * stop-condition controls.
 */
using NovelUILib;
using NovelSPECTAcqDefine;
using NovelSPECTScanGeneralControl;
using NovelSPECTViewControl;
using NovelLogManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using LanbeFen.MainParamCtrls.ViewModels;
using LanbeFen.GatingParamCtrls;
using LanbeFen.Other;


namespace LanbeFen.MainParamCtrls
{
    /// <summary>
    /// AcqMainCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AcqMainCtrl : UserControl, INovelSPECTScanParamControl
    {
        /// <summary>
        /// 扫描类型
        /// </summary>
        NovelScanType _ScanType = NovelScanType.WholeBody;

        public AcqMainCtrlViewModel AcqMain { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="scanType">扫描类型</param>
        public AcqMainCtrl(NovelScanType scanType, OtherControl othercontrol)
        {
            InitializeComponent();
            // Each section is detached from ScanSetting before being re-added inside a wrapper,
            // because a WPF element can have only one logical parent and adding it elsewhere while
            // still attached throws.
            ScanSetting.Children.Remove(PostionInfo);
            ScanSetting.Children.Remove(ImageAndEngCorSetting);
            ScanSetting.Children.Remove(StopInfo);
            ScanSetting.Children.Remove(EnergyRevise);
            ScanSetting.UnregisterName("PostionInfo");
            ScanSetting.UnregisterName("ImageAndEngCorSetting");
            ScanSetting.UnregisterName("EnergyRevise");
            ScanSetting.UnregisterName("StopInfo");
            // The detector and image sections are likewise pulled out of ImageAndEngCorSetting so
            // they can be re-added there inside their own titled wrappers.
            ImageAndEngCorSetting.Children.Remove(AcqDetector);
            ImageAndEngCorSetting.Children.Remove(ImageSet);
            // Children are appended in display order: position, then the combined detector and
            // image block, then energy and correction, then stop conditions.
            NovelSetScanPanel posi = new NovelSetScanPanel(" 位置信息", PostionInfo);
            ScanSetting.Children.Add(posi);
            NovelSetScanPanel acqDet = new NovelSetScanPanel(" 探头设置", AcqDetector);
            ImageAndEngCorSetting.Children.Add(acqDet);
            NovelSetScanPanel imgs = new NovelSetScanPanel(" 图像设置", ImageSet);
            ImageAndEngCorSetting.Children.Add(imgs);
            ScanSetting.Children.Add(ImageAndEngCorSetting);
            // 能量和校正信息
            NovelSetScanPanel engsc = new NovelSetScanPanel(" 能量和校正信息", EnergyRevise);
            ScanSetting.Children.Add(engsc);
            // 停止条件
            NovelSetScanPanel stopInfo = new NovelSetScanPanel(" 停止条件", StopInfo);
            // The binding path resolves against the DataContext assigned at the end of the
            // constructor, so the stop-condition block shows or hides with the view model's
            // StopConditionWholeVisibility.
            stopInfo.SetBinding(VisibilityProperty, "MainCtrlModel.StopConditionWholeVisibility");
            ScanSetting.Children.Add(stopInfo);

            this._ScanType = scanType;
            if (AcqMain == null)
            {
                AcqMain = new AcqMainCtrlViewModel(othercontrol);
            }
            // The detector mode starts as NoDecideYet, and the patient position list is filled
            // later when a DetectorMode change reaches RespondParamChanged.
            AcqMain.SetScanType(scanType, NovelScanLocationParam.GantryDetectorMode.NoDecideYet);
            // Registers the callback the view model uses to make PositionControl redraw the table
            // side view.
            AcqMain.OnPositionAction(OnPostionAction);
            this.DataContext = AcqMain;
        }

        /// <summary>
        /// 刷新采集图像作用于AcqCtrl
        /// </summary>
        private void OnPostionAction()
        {
            PositionControl.PushTableImageValue(AcqMain.AcqPositionModel);
        }
        #region 实现INovelSPECTScanParamControl接口
        /// <summary>
        /// 参数编号 
        /// </summary>
        public string ParamControlName
        {
            get { return "主要参数"; }
        }
        /// <summary>
        /// 参数ID
        /// </summary>
        public string ParamControlID
        {
            get { return "AcquireMainParam"; }
        }
        /// <summary>
        /// 参数变化后，由NovelSPECTScanWidget轮化派发给各参数面板
        /// </summary>
        /// <param name="sourceParamControl">触发参数变化的原始参数面板</param>
        /// <param name="paramName">变化参数名</param>
        /// <param name="paramData">变化参数数据</param>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
            try
            {
                double dval = 0.0;
                switch (paramName)
                {
                    case "TableHeight":
                        if (!string.IsNullOrEmpty(paramData.ToString()))
                        {
                            dval = Convert.ToDouble(paramData);
                            AcqMain.AcqPositionModel.TableHeight = dval;
                        }
                        break;
                    case "ScanPart":
                        if (!string.IsNullOrEmpty(paramData.ToString()))
                        {
                            AcqMain.AcqPositionModel.ScanPart = paramData.ToString();
                        }
                        break;
                    case "DetectorMode":
                        // paramData must unbox to GantryDetectorMode; otherwise an
                        // InvalidCastException is logged and the position list stays as it was.
                        NovelScanLocationParam.GantryDetectorMode mode = (NovelScanLocationParam.GantryDetectorMode)paramData;
                        ObservableCollection<NovelSPECTAcqConfigItem> posList = new ObservableCollection<NovelSPECTAcqConfigItem>();
                        NovelSPECTAcqConfigItem[] positions = NovelSPECTAcqConfig.Instance.GetPatientPositions(_ScanType, mode);
                        for (int i = 0; i < positions.Length; i++)
                        {
                            NovelSPECTAcqConfigItem position = positions[i];
                            posList.Add(position);
                        }
                        // The whole data source is replaced with a fresh collection, so an empty
                        // array from the config yields an empty patient position list.
                        AcqMain.AcqPositionModel.PatientPositionsDataSource = posList;
                        break;
                    case "bScanOnExtender":
                        if (!string.IsNullOrEmpty(paramData.ToString()))
                        {
                            // Convert.ToBoolean accepts values such as true or the string "False";
                            // after the flag is stored, the table position is recalculated.
                            bool bExt = Convert.ToBoolean(paramData);
                            AcqMain.AcqPositionModel.IsScanOnExtenderEnable = bExt;
                            AcqMain.OnCalcTablePositionCommand();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                NovelLog.WriteLog(Log4NetLevel.Error, "LansaDexStation", "RespondParamChanged", "RespondParamChanged catch ex, error: {0}", ex.Message);
            }

        }

        public void SetNovelSPECTScanWidget(NovelSPECTScanWidget _SPECTScanWidget)
        {
            PositionControl.SetNovelSPECTScanWidget(_SPECTScanWidget);
        }
        public object GetParamValue(string paramName)
        {
            return null;
        }

        private INovelSPECTScanParamControlEventHandle _ParamControlEventHandle;
        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle
        {
            get
            {
                return _ParamControlEventHandle;
            }
            set
            {
                this._ParamControlEventHandle = value;
                // The same handle is handed to the embedded stop-condition control, so its button
                // clicks report through this panel's handler.
                AcqStopConditionWhole_UserCtrl.ParamControlEventHandle = _ParamControlEventHandle;
            }
        }
        #endregion



    }
}
