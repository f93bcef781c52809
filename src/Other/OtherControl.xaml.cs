/*
 * Hosts a panel of further position parameters for a SPECT scan: table height (default or custom,
 * range-checked against platform configuration), scanning on the table extender, FOV count and
 * scan direction, plus front and side preview images. The constructor wraps three XAML sections in
 * captioned NovelSetScanPanel containers, adds the previews and binds the control to itself.
 * Callers load values with SetParams and the Push methods and read them back with GetParams, which
 * catches and logs exceptions and reports success as a bool. User edits go out as named changes
 * through ParamControlEventHandle.
 */
using NovelLogManagement;
using NovelMedicalPlatformConfigNS;
using NovelSPECTAcqDefine;
using NovelSPECTScanGeneralControl;
using NovelSPECTViewControl;
using NovelUILib;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace LanbeFen.Other
{
    /// <summary>
    /// OtherControl.xaml 的交互逻辑
    /// </summary>
    public partial class OtherControl : UserControl, INovelSPECTScanParamControl
    {
        private NovelSPECTAcqConfigItem[] ProbeMode = null;

        /// <summary>
        /// Stays null until a caller assigns the model; while it is null, GetParams and SetParams
        /// throw internally, log and return false.
        /// </summary>
        private LanbeFen.MainParamCtrls.Models.AcqPositionModel _AcqPositionModel = null;
        #region 参数
        public LanbeFen.MainParamCtrls.Models.AcqPositionModel m_AcqPositionModel
        {
            get { return _AcqPositionModel; }
            // The bindings of the view read the model through this property, so they are
            // refreshed when it is handed in.
            set { _AcqPositionModel = value; DataContext = null; DataContext = this; }
        }
        #endregion
        #region 探头图像相关控件
        /// <summary>
        /// Created with the control, added to DetImageSet by InitGantryImage and updated by
        /// PushDetImageValue.
        /// </summary>
        public NovelSPECTFrontViewControl novelSPECTFrontView = new NovelSPECTFrontViewControl();

        /// <summary>
        /// Added to TableImageSet by InitTableImage and filled from the model by
        /// PushTableImageValue.
        /// </summary>
        public NovelSPECTSideViewControl SideViewControl = new NovelSPECTSideViewControl();
        #endregion

        public Action<double> ChangeValue;

        /// <summary>
        /// Used here only to label log entries when getting or setting parameters fails.
        /// </summary>
        private NovelScanType _ScanType;

        public OtherControl(NovelScanType scanType)
        {
            InitializeComponent();
            _ScanType = scanType;

            // Each section must leave ScanSetting before it is wrapped, because a WPF element can
            // have only one logical parent; adding it to the new panel while it is still a child
            // would throw.
            ScanSetting.Children.Remove(positionInfo_wp);//将对应的子控件从父控件集合中移除
            ScanSetting.Children.Remove(FOV);//将对应的子控件从父控件集合中移除
            ScanSetting.Children.Remove(bedHeightSet_wp);//将对应的子控件从父控件集合中移除

            ScanSetting.UnregisterName(nameof(positionInfo_wp));//ChildGrid的X:Name可以再次被使用
            ScanSetting.UnregisterName(nameof(FOV));//ChildGrid的X:Name可以再次被使用
            ScanSetting.UnregisterName(nameof(bedHeightSet_wp));//ChildGrid的X:Name可以再次被使用
            // The wrapped sections are appended after any children ScanSetting still holds, in the
            // order position, FOV, table height.
            NovelSetScanPanel dgc = new NovelSetScanPanel("位置信息", positionInfo_wp);
            ScanSetting.Children.Add(dgc);
            NovelSetScanPanel dgc1 = new NovelSetScanPanel("FOV设置", FOV);
            ScanSetting.Children.Add(dgc1);
            NovelSetScanPanel dgc2 = new NovelSetScanPanel("床高度设置", bedHeightSet_wp);
            ScanSetting.Children.Add(dgc2);
            Init();
            this.DataContext = this;

        }

        #region InitGantryImage 初始化探头图像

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
        #endregion

        #region InitTableImage 初始化床图像

        /// <summary>
        /// 初始化床图像
        /// </summary>
        private void InitTableImage()
        {
            SideViewControl.Width = 300;
            SideViewControl.Height = 150;
            TableImageSet.Children.Add(SideViewControl);
        }
        #endregion
        public void PushDetImageValue(LanbeFen.MainParamCtrls.Models.AcqPositionModel acqPosition)
        {
            // Forwards the model's position fields unchanged; there is no null test here, so a
            // null model throws.
            novelSPECTFrontView.SetDetectorPosition(acqPosition.R1, acqPosition.X1, acqPosition.Y1, acqPosition.A1, acqPosition.X2, acqPosition.Y2, acqPosition.A2);   
        }
        public void PushTableImageValue(LanbeFen.MainParamCtrls.Models.AcqPositionModel acqPosition)
        {
            // Init passes null, so at start-up the side view keeps its own defaults.
            if (acqPosition != null)
            {
                SideViewControl.EventHandler = acqPosition;
                SideViewControl.ScanPositionOverlap = acqPosition.OverlappingRange;
                // The start position is scaled by ten, e.g. a model value of 12.5 becomes 125.
                SideViewControl.ScanStartPosition = Convert.ToDouble(acqPosition.AcqStartPosition) * 10f;
                SideViewControl.ScanPositionCount = acqPosition.BedNumber;
                // A direction of 0 means scanning with the table moving in; any other value sets
                // false.
                SideViewControl.ScanByTableIn = acqPosition.ScanDirection.Equals(0) ? true : false;
            }

        }

        /// <summary>
        /// Assigned by the host; every notification below uses ?., so nothing is reported while it
        /// is null.
        /// </summary>
        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle
        {
            get;
            set;
        }
        #region Init 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init() 
        {
            // The FOV count combo starts at 1 before the preview images are created.
            ComboBox_FovNumber.Text = "1";
            InitGantryImage();
            InitTableImage();
            PushTableImageValue(null);
        }
        #endregion

        #region 校验无其他控件的参数是否有效
        /// <summary>
        /// 校验无其他控件的参数是否有效
        /// </summary>
        public bool CheckOtherParamIsValid()
        {
            bool isValid = false;
            return isValid;
        }
        #endregion
        #region 床板延长 相关函数

        public bool GetExtensionOfThePlate()
        {
            // IsChecked is a nullable bool, so .Value throws if the box is ever indeterminate.
            bool isExtensionOfThePlate = CheckBox_bScanOnExtender.IsChecked.Value;
            return isExtensionOfThePlate;
        }
        public void SetExtensionOfThePlate(bool extensionoftheplate)
        {
            CheckBox_bScanOnExtender.IsChecked = extensionoftheplate;
        }
        #endregion

        #region 床高设置
        public bool GetTheBedIsHigh()
        {
            // True means the default table height is selected.
            bool IsBedHigh = radioDefaultTableHeight.IsChecked.Value;
            return IsBedHigh;
        }
        public void SetTheBedIsHigh(bool eBedIsHig)
        {
            // False checks the custom option instead of unchecking the default one.
            if (eBedIsHig)
            {
                radioDefaultTableHeight.IsChecked = true;
            }
            else
            {
                radioCustomTableHeight.IsChecked = true;
            }
        }
        /// <summary>
        /// 显示默认床高
        /// </summary>
        /// <param name="nDefaultTableHeight">床高数值</param>
        public void SetBedIsHigh(double nDefaultTableHeight)
        {
            // Shown truncated to a whole number, e.g. 172.8 displays as 172; zero or a negative
            // value shows 0.
            if (nDefaultTableHeight > 0)
            {
                defaultTableHeight_tblk.Text = ((int)nDefaultTableHeight).ToString();
            }
            else
            {
                defaultTableHeight_tblk.Text = "0";
            }
        }
        public void SetCustomText(double customtext)
        {
            // Positive values keep their fraction, e.g. 85.5 shows as 85.5; zero or a negative
            // value shows 0.
            if (customtext > 0)
            {
                TextBox_CustomTableHeight.Text = customtext.ToString();
            }
            else
            {
                TextBox_CustomTableHeight.Text = "0";
            }
        }
        #endregion

        public string ParamControlName { get => "更多位置参数"; }

        public string ParamControlID { get => "AcquireOtherParam"; }

        #region

        /// <summary>
        /// Simple name holders for list items; StartingAngle_list also carries an integer ID.
        /// </summary>
        public class OverlappingRangeList
        {
            public string Name { get; set; }
        }
        public class FovNumberList
        {
            public string Name { get; set; }
        }
        public class StartingAngle_list
        {
            public string Name { get; set; }
            public int ID { get; set; }
        }
        #endregion

        private void radioCustomTableHeight_Checked(object sender, RoutedEventArgs e)
        {
            // The text box may not be assigned yet when this handler runs, so it is tested before
            // being enabled.
            if (TextBox_CustomTableHeight != null)
            {
                TextBox_CustomTableHeight.IsEnabled = true;
            }
            // Selecting custom height publishes whatever the text box currently holds.
            ParamControlEventHandle?.OnParamChanged(this, "TableHeight", TextBox_CustomTableHeight.Text);
        }
        private void radioDefaultTableHeight_Checked(object sender, RoutedEventArgs e)
        {
            if (TextBox_CustomTableHeight != null)
            {
                TextBox_CustomTableHeight.IsEnabled = false;
            }
            // Switching to default publishes the value shown in the default text block.
            ParamControlEventHandle?.OnParamChanged(this, "TableHeight", defaultTableHeight_tblk.Text);
        }

        private void TextBox_bDefaultAcqTableHeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Republishes the default height text under TableHeight whenever this text changes.
            ParamControlEventHandle?.OnParamChanged(this, "TableHeight", defaultTableHeight_tblk.Text);
        }
        /// <summary>
        /// 从界面获取定位参数
        /// </summary>
        public bool GetParams(ref NovelScanLocationParam locationScanParam, ref NovelDetectorImaging detectorImageParam)
        {
            // Stays false unless every step below completes.
            bool getOk = false;
            try
            {
                #region 床参数
                locationScanParam.bDefaultAcqTableHeight = GetTheBedIsHigh();
                //床高
                locationScanParam.nDefaultTableHeight = Convert.ToDouble(defaultTableHeight_tblk.Text);
                locationScanParam.nDefinitionTableHeight = Convert.ToDouble(TextBox_CustomTableHeight.Text);
                #endregion
                // Throws while no model has been assigned, so the method ends with false.
                detectorImageParam.nNumberOfFOV_WB = m_AcqPositionModel.BedNumber;

                // Only this exact combo text counts as table-in; any other text, including empty,
                // gives Out.
                if (ComboBox_ScanDirection.Text == "进床扫")
                {
                    detectorImageParam.strScanDirection = NovelScanLocationParam.ScanDirection.In;
                }
                else
                {
                    detectorImageParam.strScanDirection = NovelScanLocationParam.ScanDirection.Out;
                }


                // The effective height follows the radio pair, e.g. with custom checked and 85 in
                // the box, nTableHeight is 85 even if the default is 90.
                if (radioCustomTableHeight.IsChecked == true)
                {
                    locationScanParam.nTableHeight = locationScanParam.nDefinitionTableHeight;
                }
                else
                {
                    locationScanParam.nTableHeight = locationScanParam.nDefaultTableHeight;
                }
                NovelDetectorImaging detectorImage = new NovelDetectorImaging();
                getOk = true;
            }
            catch (Exception e)
            {
                // The error is logged with the scan type and message and not rethrown.
                NovelLog.WriteLog(Log4NetLevel.Error, "NovelMedicalStation", "LanbeFen", "Other param control get param failed, type: {0}, error: {1}", new object[2] { _ScanType.ToString(), e.Message });
            }
            return getOk;
        }
        /// <summary>
        /// 根据给定的扫描定位参数设置界面显示 如床参数图像参数等
        /// </summary>
        public bool SetParams(NovelScanLocationParam locationScanParam, NovelDetectorImaging detectorImageParam)
        {
            NovelDetectorImaging detectorImage = new NovelDetectorImaging();
            bool setOk = false;
            try
            {
                // Beds and direction first: checking the extender makes the host recalculate the
                // table positions from them.
                m_AcqPositionModel.BedNumber = detectorImageParam.nNumberOfFOV_WB;
                m_AcqPositionModel.ScanDirection = (int)detectorImageParam.strScanDirection;
                SetExtensionOfThePlate(locationScanParam.bScanOnExtender);
                SetTheBedIsHigh(locationScanParam.bDefaultAcqTableHeight);
                // The displayed default comes from SPECTAcqParamFun.dTableHeightDefault, not from
                // locationScanParam.nDefaultTableHeight.
                SetBedIsHigh(SPECTAcqParamFun.dTableHeightDefault);
                SetCustomText(locationScanParam.nDefinitionTableHeight);
                setOk = true;
            }
            catch (Exception e)
            {
                NovelLog.WriteLog(Log4NetLevel.Error, "NovelMedicalStation", "LanbeFen", "Other param control set param failed, type: {0}, error: {1}", new object[2] { _ScanType.ToString(), e.Message });
            }
            return setOk;
        }

        #region 更多位置参数
        private void CheckBox_bScanOnExtender_Checked(object sender, RoutedEventArgs e)
        {
            // Checked and Unchecked both report the box's new state under bScanOnExtender. The
            // host therefore hears every toggle, including one caused by SetExtensionOfThePlate.
            ParamControlEventHandle?.OnParamChanged(this, "bScanOnExtender", CheckBox_bScanOnExtender.IsChecked.Value);
        }

        private void CheckBox_bScanOnExtender_Unchecked(object sender, RoutedEventArgs e)
        {
            ParamControlEventHandle?.OnParamChanged(this, "bScanOnExtender", CheckBox_bScanOnExtender.IsChecked.Value);

        }

        private void TextBox_CustomTableHeight_LostFocus(object sender, RoutedEventArgs e)
        {
            // The limits are read from platform configuration on every focus loss. These parses
            // sit outside the try block, so the catch below covers only the text box value.
            double MinValue = double.Parse(NovelMedicalPlatformConfig.Instance().GetAttributeValue(@"SystemConfig\ScanConfig\TableHeight", "MinValue")); double MaxValue = double.Parse(NovelMedicalPlatformConfig.Instance().GetAttributeValue(@"SystemConfig\ScanConfig\TableHeight", "MaxValue"));
            try
            {
                // With limits 60 and 100: 80 is reported as TableHeight; 50 becomes 60; 120
                // becomes 100; an empty box also becomes 100.
                if (TextBox_CustomTableHeight.Text != "" && MinValue <= double.Parse(TextBox_CustomTableHeight.Text) && double.Parse(TextBox_CustomTableHeight.Text) <= MaxValue)
                {
                    ParamControlEventHandle?.OnParamChanged(this, "TableHeight", TextBox_CustomTableHeight.Text);
                }
                else
                {
                    // Only a number below the minimum is raised to MinValue; empty text and
                    // numbers above the maximum both end up as MaxValue.
                    if (TextBox_CustomTableHeight.Text != "" && MinValue > double.Parse(TextBox_CustomTableHeight.Text))
                    {
                        TextBox_CustomTableHeight.Text = MinValue.ToString();
                    }
                    else
                    {
                        TextBox_CustomTableHeight.Text = MaxValue.ToString();
                    }
                    // After clamping, only this warning is shown; no TableHeight change is
                    // reported.
                    MessageBox.Show("请输入规范床高");
                }
            }
            catch (Exception)
            {
                // Text that double.Parse cannot read is reset to MinValue.
                TextBox_CustomTableHeight.Text = MinValue.ToString(); MessageBox.Show("请输入规范床高");
            }

        }

        #endregion

        private void IsMultipleAngleAcq_cbx_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Notifications from other controls leave this panel unchanged.
        /// </summary>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
        }

        /// <summary>
        /// Returns null for every name; values leave this control through GetParams.
        /// </summary>
        public object GetParamValue(string paramName)
        {
            return null;
        }
    }
}
