/*
 * Hosts the advanced scan settings panel: start and end-of-scan switches, drug lists, operator,
 * body part and free-text notes, exposed to the scan framework through
 * INovelSPECTScanParamControl. Construction wraps the five XAML sections in titled
 * NovelSetScanPanel containers and then fills the operator and body-part combo boxes from
 * NovelSPECTAcqConfig. Values move along two paths. The click, selection and focus handlers write
 * straight into the shared NovelGeneralScanParam held by m_NovelGeneralScanParam, while SetParams
 * and GetParams copy between the controls and a parameter object supplied by the caller. Body-part
 * choices are reported to ParamControlEventHandle as "ScanPart" once a handler has been assigned,
 * and SetOperName queues its work on the control's dispatcher.
 */
using NovelLogManagement;
using NovelSPECTAcqDefine;
using NovelSPECTScanGeneralControl;
using NovelUILib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace LanbeFen
{
    /// <summary>
    /// ScanAdvanceSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class ScanAdvanceSettingControl : UserControl,INovelSPECTScanParamControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged; CallerMemberName supplies the calling member's name when no
        /// argument is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 属性成员集合
        /// </summary>
        /// 
        private NovelScanType _ScanType = NovelScanType.NovelScanTypeWhole;

        /// <summary>
        /// Backing lists for the two drug list views. InitUI sets them as ItemsSource and seeds one
        /// entry in each, and the add, edit and delete handlers change these same collections.
        /// Neither SetParams nor GetParams reads or writes them.
        /// </summary>
        private RadiopharMaceuticalCollection m_radiopharMaceuticalCollection = new RadiopharMaceuticalCollection();

        private InterventionDrugCollection m_interventionDrugCollection = new InterventionDrugCollection();

        /// <summary>
        /// The live parameter object that the checkbox, combo-box and description handlers update
        /// as the user works; GetNovelGeneralScanParam hands out this same reference.
        /// </summary>
        private NovelGeneralScanParam _novelGeneralScanParam = new NovelGeneralScanParam();

        /// <summary>
        /// Held only for the m_operatorName and m_Description properties; none of the handlers here
        /// read or write these two fields.
        /// </summary>
        private string _operatorName = null;

        private string _description = null;


        /// <summary>
        /// Tags passed to DrugInfoSettingDialog to say which kind of item it edits;
        /// AddDrug_btn_Click compares against them by string value to pick the collection that
        /// receives the result.
        /// </summary>
        private string DRUG_Type_RadiopharMaceutical = "RadiopharMaceutical";
        private string DRUG_Type_InterventionDrug = "InterventionDrug";


        /// <summary>
        /// The scan type is stored only for the error messages logged by SetParams and GetParams.
        /// </summary>
        public ScanAdvanceSettingControl(NovelScanType ScanType)
        {
            InitializeComponent();
            _ScanType = ScanType;
            // All five sections are taken out of ScanSetting before any wrapper is added, so
            // ScanSetting ends up holding only the wrappers, appended in the order of the blocks
            // below, which fixes their child order.
            ScanSetting.Children.Remove(startOperatorSet_wp);
            ScanSetting.Children.Remove(autoStart_wp);
            ScanSetting.Children.Remove(drugInfo_wp);
            ScanSetting.Children.Remove(ElseInfo_wp);
            ScanSetting.Children.Remove(scanPart_wp);

            //扫描开始时的操作设置
            ScanSetting.UnregisterName("startOperatorSet_wp");
            NovelSetScanPanel StartSetScanWrapPanel = new NovelSetScanPanel("扫描开始时的操作设置",startOperatorSet_wp);
            ScanSetting.Children.Add(StartSetScanWrapPanel);

            //扫描结束时的操作设置
            ScanSetting.UnregisterName("autoStart_wp");
            NovelSetScanPanel EndSetScanWrapPanel = new NovelSetScanPanel("扫描结束时的操作设置", autoStart_wp);
            ScanSetting.Children.Add(EndSetScanWrapPanel);

            //给药信息
            ScanSetting.UnregisterName("drugInfo_wp");
            NovelSetScanPanel DrugInfoSetScanWrapPanel = new NovelSetScanPanel("给药信息", drugInfo_wp);
            ScanSetting.Children.Add(DrugInfoSetScanWrapPanel);

            //其它信息
            ScanSetting.UnregisterName("ElseInfo_wp");
            NovelSetScanPanel ElseInfoSetScanWrapPanel = new NovelSetScanPanel("其他信息", ElseInfo_wp);
            ScanSetting.Children.Add(ElseInfoSetScanWrapPanel);

            //其它设置
            ScanSetting.UnregisterName("scanPart_wp");
            NovelSetScanPanel ScanSetScanWrapPanel = new NovelSetScanPanel("其它设置", scanPart_wp);
            ScanSetting.Children.Add(ScanSetScanWrapPanel);
            // InitUI runs after the wrapping, so it fills combo boxes that now sit inside the
            // wrappers; no caller can have set ParamControlEventHandle yet, so selections made
            // there send no notification.
            InitUI();
        }

        /// <summary>
        /// 扫描参数发生变化时调用
        /// </summary>
        /// <param name="sourceParamControl">参数控件</param>
        /// <param name="paramName">参数控件</param>
        /// <param name="paramData">参数控件</param>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {

        }

        /// <summary>
        /// 参数控件调用，获取指定参数
        /// </summary>
        /// <param name="paramName">参数名称</param>
        /// <returns></returns>
        public object GetParamValue(string paramName)
        {
            // Returns null for every parameter name, so a sibling control asking this one for a
            // value gets nothing back.
            return null;

        }

        /// <summary>
        /// 参数控件使用的扫描参数事件通知接口
        /// </summary>
        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle { get; set; }

        /// <summary>
        /// 参数设置类型
        /// </summary>
        public NovelGeneralScanParam m_NovelGeneralScanParam
        {
            get { return _novelGeneralScanParam; }
            // Replacing the object redirects where the event handlers write, but the checkboxes
            // and combo boxes are not refreshed; SetParams does that.
            set
            {
                _novelGeneralScanParam = value;


            }
        }
        /// <summary>
        /// Returns the live object itself, so a caller holding it sees later edits made through the
        /// handlers.
        /// </summary>
        public NovelGeneralScanParam GetNovelGeneralScanParam()
        {
            return m_NovelGeneralScanParam;
        }

        public string m_operatorName
        {
            get { return _operatorName; }
            set
            {
                _operatorName = value;
            }
        }

        public string m_Description
        {
            get { return _description; }
            set
            {
                _description = value;
            }
        }


        /// <summary>
        /// 参数控件名称
        /// </summary>
        public string ParamControlName
        {
            get
            {
                return "高级设置";
            }
        }

        /// <summary>
        /// 参数控件的唯一标识
        /// </summary>
        public string ParamControlID
        {
            get
            {
                // Fixed identifier returned for this control whatever the scan type.
                return "AcquireAdvanceParam";
            }
        }

        //页面加载
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //初始化页面数据
        private void InitUI()
        {
            // Each list view shows its collection, and one default entry is then seeded per list:
            // Tc-99m for radiopharmaceuticals and InterventionDrug for intervention drugs.
            radiopharMaceutical_listview.ItemsSource = m_radiopharMaceuticalCollection;
            interventionDrug_listview.ItemsSource = m_interventionDrugCollection;

            RadiopharMaceuticalItem item = new RadiopharMaceuticalItem();
            item.RadiopharMaceuticalName = "Tc-99m";
            m_radiopharMaceuticalCollection.Add(item);
            InterventionDrugItem interventionDrugItem = new InterventionDrugItem();
            interventionDrugItem.InterventionDrugName = "InterventionDrug";
            m_interventionDrugCollection.Add(interventionDrugItem);

            // Null entries are skipped, and a first item is selected only when the config returns
            // a non-empty array; with no config the combo box starts empty and SetParams can still
            // add a body part later.
            NovelSPECTAcqConfigItem[] configOrgans = NovelSPECTAcqConfig.Instance.GetAllOrgans();
            if (null != configOrgans && 0 < configOrgans.Length)
            {
                for (int i = 0; i < configOrgans.Length; i++)
                {
                    if (null != configOrgans[i])
                    {
                        scanPart_cmbx.Items.Add(configOrgans[i].Name);
                    }
                }
                // 设置scanpath的默认值
                scanPart_cmbx.SelectedIndex = 0;
            }

            // Operators load the same way using the string form of each Name. Index 0 is selected,
            // so GetParams has an operator even if the user never touches the box.
            NovelSPECTAcqConfigItem[] configOperaters = NovelSPECTAcqConfig.Instance.GetAllOperaters();
            if (null != configOperaters && 0 < configOperaters.Length)
            {
                for (int i = 0; i < configOperaters.Length; i++)
                {
                    if (null != configOperaters[i])
                    {
                        operatorName_cobx.Items.Add(configOperaters[i].Name.ToString());
                    }
                }
                operatorName_cobx.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="novelGeneralScanParam"></param>
        public void SetParams(NovelGeneralScanParam novelGeneralScanParam)
        {
            // Pushes a parameter object into the controls. A null argument leaves them unchanged,
            // and any exception is logged with the scan type instead of being thrown. The drug
            // lists are not touched.
            try
            {
                if (null != novelGeneralScanParam)
                {
                    isAutoStart_cbx.IsChecked = novelGeneralScanParam.bAutoProceed;

                    detectorReset_cbx.IsChecked = novelGeneralScanParam.bAutoOpenDetectors;

                    bedReset_cbx.IsChecked = novelGeneralScanParam.bAutoUpload;

                    listMode_cbx.IsChecked = novelGeneralScanParam.bListModeAcqSyn;

                    Description_tbx.Text = novelGeneralScanParam.strOtherInformation;

                    // Operator and body part follow the same rule: an exact, case-sensitive match
                    // selects the existing item, otherwise the value is appended and selected.
                    // Example: items {A, B} and strOperatorName C give items {A, B, C} with
                    // SelectedIndex 2. A null value leaves the current selection as it is.
                    if (null != novelGeneralScanParam.strOperatorName)
                    {
                        //如果操作员病例配置的操作员没有，则显示出来
                        if (operatorName_cobx.Items.Count == 0)
                        {
                            operatorName_cobx.Items.Add(novelGeneralScanParam.strOperatorName);
                            operatorName_cobx.SelectedIndex = operatorName_cobx.Items.Count - 1;
                        }
                        else
                        {
                            bool bExist = false;
                            foreach (string str in operatorName_cobx.Items)
                            {
                                if (str == novelGeneralScanParam.strOperatorName)
                                {
                                    operatorName_cobx.SelectedItem = str;
                                    bExist = true;
                                    break;
                                }
                            }

                            if (!bExist)
                            {
                                operatorName_cobx.Items.Add(novelGeneralScanParam.strOperatorName);
                                operatorName_cobx.SelectedIndex = operatorName_cobx.Items.Count - 1;
                            }
                        }
                    }

                    if (null != novelGeneralScanParam.strBodyPart)
                    {
                        if (scanPart_cmbx.Items.Count == 0)
                        {
                            scanPart_cmbx.Items.Add(novelGeneralScanParam.strBodyPart);
                            scanPart_cmbx.SelectedIndex = scanPart_cmbx.Items.Count - 1;
                        }
                        else
                        {
                            bool bExist = false;
                            foreach (string str in scanPart_cmbx.Items)
                            {
                                if (str == novelGeneralScanParam.strBodyPart)
                                {
                                    scanPart_cmbx.SelectedItem = str;
                                    bExist = true;
                                    break;
                                }
                            }

                            if (!bExist)
                            {
                                scanPart_cmbx.Items.Add(novelGeneralScanParam.strBodyPart);
                                scanPart_cmbx.SelectedIndex = scanPart_cmbx.Items.Count - 1;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                NovelLog.WriteLog(Log4NetLevel.Error, "NovelMedicalStation", "LanbeFen", "Advance param control set param failed, type: {0}, error: {1}", _ScanType.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="novelGeneralScanParam"></param>
        /// <returns></returns>
        public bool GetParams(ref NovelGeneralScanParam novelGeneralScanParam)
        {
            // retVal is never set to false, so the result is true even when an exception stops the
            // copy part-way and is logged.
            bool retVal = true;

            try
            {
                // The object is filled in place, not replaced, and a null argument is left as it
                // is.
                if (null != novelGeneralScanParam)
                {
                    // IsChecked is a nullable bool, so comparing with true maps both unchecked and
                    // indeterminate to false.
                    if (true == isAutoStart_cbx.IsChecked)
                    {
                        novelGeneralScanParam.bAutoProceed = true;
                    }
                    else
                    {
                        novelGeneralScanParam.bAutoProceed = false;
                    }

                    if (true == detectorReset_cbx.IsChecked)
                    {
                        novelGeneralScanParam.bAutoOpenDetectors = true;
                    }
                    else
                    {
                        novelGeneralScanParam.bAutoOpenDetectors = false;
                    }

                    if (true == bedReset_cbx.IsChecked)
                    {
                        novelGeneralScanParam.bAutoUpload = true;
                    }
                    else
                    {
                        novelGeneralScanParam.bAutoUpload = false;
                    }

                    if (true == listMode_cbx.IsChecked)
                    {
                        novelGeneralScanParam.bListModeAcqSyn = true;
                    }
                    else
                    {
                        novelGeneralScanParam.bListModeAcqSyn = false;
                    }

                    // The as-string cast makes a missing or non-string selection count as empty,
                    // so strBodyPart then keeps its previous value. strOperatorName likewise keeps
                    // its value when nothing is selected.
                    if (!string.IsNullOrEmpty(scanPart_cmbx.SelectedItem as string))
                    {
                        novelGeneralScanParam.strBodyPart = scanPart_cmbx.SelectedItem.ToString();
                    }
                    if (null != operatorName_cobx.SelectedItem)
                    {
                        novelGeneralScanParam.strOperatorName = operatorName_cobx.SelectedItem.ToString();
                    }
                    // Unlike the two combo values, the note is always copied, so an empty text box
                    // clears strOtherInformation.
                    novelGeneralScanParam.strOtherInformation = Description_tbx.Text;
                }
            }
            catch (Exception ex)
            {
                NovelLog.WriteLog(Log4NetLevel.Error, "NovelMedicalStation", "LanbeFen", "Advance param control get param failed, type: {0}, error: {1}", _ScanType.ToString(), ex.Message);
            }
            return retVal;
        }

        #region 事件
        //开始时，是否自动开始采集
        private void IsAutoStart_cbx_Click(object sender, RoutedEventArgs e)
        {
            // Each checkbox handler mirrors its box into m_NovelGeneralScanParam on every click,
            // separately from GetParams.
            if (true == isAutoStart_cbx.IsChecked)
            {
                m_NovelGeneralScanParam.bAutoProceed = true;
            }
            else
            {
                m_NovelGeneralScanParam.bAutoProceed = false;
            }
        }

        private void DetectorReset_cbx_Click(object sender, RoutedEventArgs e)
        {
            // Turning detector reset off also unchecks bed reset and clears bAutoUpload. Setting
            // IsChecked from code does not raise Click, so BedReset_cbx_Click does not run here,
            // and bAutoUpload has to be cleared directly.
            if (true == detectorReset_cbx.IsChecked)
            {
                m_NovelGeneralScanParam.bAutoOpenDetectors = true;
            }
            else
            {
                bedReset_cbx.IsChecked = false;
                m_NovelGeneralScanParam.bAutoUpload = false;
                m_NovelGeneralScanParam.bAutoOpenDetectors = false;
            }
        }

        //完成时，是否自动收准直器
        private void BedReset_cbx_Click(object sender, RoutedEventArgs e)
        {
            if (true == bedReset_cbx.IsChecked)
            {
                m_NovelGeneralScanParam.bAutoUpload = true;
            }
            else
            {
                m_NovelGeneralScanParam.bAutoUpload = false;
            }
        }

        //查编模式
        private void ListMode_cbx_Click(object sender, RoutedEventArgs e)
        {
            if (true == listMode_cbx.IsChecked)
            {
                m_NovelGeneralScanParam.bListModeAcqSyn = true;

            }
            else
            {
                m_NovelGeneralScanParam.bListModeAcqSyn = false;
            }
        }

        //编辑操作员
        private void EditOperatorName_btn_Click(object sender, RoutedEventArgs e)
        {
            // Adds the typed operator name only when it is non-empty and not already in the list
            // (exact match). It neither selects the new entry nor writes it into the parameter
            // object.
            if (!string.IsNullOrEmpty(operatorName_cobx.Text))
            {
                if (!operatorName_cobx.Items.Contains(operatorName_cobx.Text))
                {
                    operatorName_cobx.Items.Add(operatorName_cobx.Text);
                }
            }
        }

        //添加药物
        private void AddDrug_btn_Click(object sender, RoutedEventArgs e)
        {
            // The selected tab decides the drug type: any tab other than the radiopharmaceutical
            // one is treated as intervention drugs. The dialog gets a fresh empty item and true,
            // then runs modally.
            DrugInfoSettingDialog drugInfoSettingDialog = null;
            string drugtype = null;
            if (radiopharMaceuticalTabItem.IsSelected)
            {
                drugtype = DRUG_Type_RadiopharMaceutical;
                RadiopharMaceuticalItem item = new RadiopharMaceuticalItem();
                drugInfoSettingDialog = new DrugInfoSettingDialog(true, drugtype, item);
            }
            else
            {
                drugtype = DRUG_Type_InterventionDrug;
                InterventionDrugItem item = new InterventionDrugItem();
                drugInfoSettingDialog = new DrugInfoSettingDialog(true, drugtype, item);
            }

            drugInfoSettingDialog.ShowDialog();

            // Only an OK close adds anything. The item taken is the one the dialog exposes, and it
            // goes into the collection matching drugtype.
            if (drugInfoSettingDialog.IsClickOKBtn)
            {
                if (DRUG_Type_RadiopharMaceutical == drugtype)
                {
                    m_radiopharMaceuticalCollection.Add(drugInfoSettingDialog.m_radiopharMaceuticalItem);
                }
                else
                {
                    m_interventionDrugCollection.Add(drugInfoSettingDialog.m_interventionDrugItem);
                }
            }
        }

        //编辑介入药物
        private void EditInterventionDrugItem_btn_Click(object sender, RoutedEventArgs e)
        {
            DrugListClick(sender);
        }

        //编辑放药剂
        private void EditRMDrugItem_btn_Click(object sender, RoutedEventArgs e)
        {
            DrugListClick(sender);
        }

        //药物列表被点击事件
        private void DrugListClick(object sender)
        {
            // Edits the row the button belongs to. The item comes from the button's DataContext
            // and goes to the dialog with false, and nothing is added or replaced afterwards, so
            // any change must be made on that same object.
            Button btn = sender as Button;

            DrugInfoSettingDialog newAddDrugDialog = null;
            if (radiopharMaceuticalTabItem.IsSelected)
            {
                RadiopharMaceuticalItem item = btn.DataContext as RadiopharMaceuticalItem;
                if (item != null)
                {
                    newAddDrugDialog = new DrugInfoSettingDialog(false, DRUG_Type_RadiopharMaceutical, item);
                }
            }
            else
            {
                InterventionDrugItem item = btn.DataContext as InterventionDrugItem;
                if (item != null)
                {
                    newAddDrugDialog = new DrugInfoSettingDialog(false, DRUG_Type_InterventionDrug, item);
                }
            }
            newAddDrugDialog.ShowDialog();
        }

        //删除放药剂
        private void DeleteRMDrugItem_btn_Click(object sender, RoutedEventArgs e)
        {
            deleteDrugListItem(sender);
        }

        //删除介入药物
        private void DeleteInterventionDrugItem_btn_Click(object sender, RoutedEventArgs e)
        {
            deleteDrugListItem(sender);
        }

        //删除药物列表item
        private void deleteDrugListItem(object sender)
        {
            // Removes the row bound to the clicked button from the collection of the currently
            // selected tab. A DataContext of the other item type fails the cast, and nothing is
            // removed.
            Button btn = sender as Button;
            if (radiopharMaceuticalTabItem.IsSelected)
            {
                RadiopharMaceuticalItem item = btn.DataContext as RadiopharMaceuticalItem;
                if (item != null)
                {
                    m_radiopharMaceuticalCollection.Remove(item);
                }
            }
            else
            {
                InterventionDrugItem item = btn.DataContext as InterventionDrugItem;
                if (item != null)
                {
                    m_interventionDrugCollection.Remove(item);
                }
            }
        }

        //扫描部位选择显示改变
        private void ScanPart_cmbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the new body part into the live parameter. If a handler is set, it also
            // reports the change as "ScanPart" with the organ name as data.
            string strSelectOrgan = scanPart_cmbx.SelectedItem.ToString();
            if (!string.IsNullOrEmpty(strSelectOrgan))
            {
                m_NovelGeneralScanParam.strBodyPart = strSelectOrgan;
                if (null != ParamControlEventHandle)
                {
                    ParamControlEventHandle.OnParamChanged(this, "ScanPart", strSelectOrgan);
                }
            }
        }

        //操作员选择显示改变
        private void OperatorName_cobx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection leaves strOperatorName unchanged.
            if (null != operatorName_cobx.SelectedItem)
            {
                m_NovelGeneralScanParam.strOperatorName = operatorName_cobx.SelectedItem.ToString();
            }
        }

        //备注内容更改
        private void Description_tbx_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only non-empty text is copied when focus is lost, so clearing the box keeps the
            // previous note in m_NovelGeneralScanParam until GetParams copies the empty text.
            if (!string.IsNullOrEmpty(Description_tbx.Text))
            {
                m_NovelGeneralScanParam.strOtherInformation = Description_tbx.Text;
            }
        }

        #endregion


        #region 加载参数,放射性药品(00181078)和介入药物(00125001)没有加载

        /// <summary>
        /// Selects a body part only if it is already in the list (exact match) and then reports
        /// "ScanPart"; unknown names are ignored, whereas SetParams appends them. It touches the
        /// combo box directly, so WPF thread affinity requires it to run on the control's thread.
        /// </summary>
        public void SetBodyPart(string strBodyPart)
        {
            if (null != scanPart_cmbx)
            {
                if (0 < scanPart_cmbx.Items.Count)
                {
                    foreach (string str in scanPart_cmbx.Items)
                    {
                        if (strBodyPart == str)
                        {
                            scanPart_cmbx.SelectedItem = strBodyPart;
                            if (null != ParamControlEventHandle)
                            {
                                ParamControlEventHandle.OnParamChanged(this, "ScanPart", strBodyPart);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues the work on the control's dispatcher with BeginInvoke, so it can be called from
        /// another thread and returns before the combo box changes. A name already listed is
        /// selected; otherwise it is appended and selected as the last item, also when the list is
        /// empty.
        /// </summary>
        public void SetOperName(string strOperName)
        {
            this.Dispatcher.BeginInvoke(
                new ShowDelegate(() => 
                {
                    if (null != operatorName_cobx)
                    {
                        bool isFlushOperName = false;
                        if (0 < operatorName_cobx.Items.Count)
                        {
                            foreach (string str in operatorName_cobx.Items)
                            {
                                if (strOperName == str)
                                {
                                    operatorName_cobx.SelectedItem = strOperName;
                                    isFlushOperName = true;
                                    break;
                                }
                            }
                        }

                        if (!isFlushOperName)
                        {
                            operatorName_cobx.Items.Add(strOperName);
                            operatorName_cobx.SelectedIndex = operatorName_cobx.Items.Count - 1;
                        }
                    }
                }));
        }

        /// <summary>
        /// Parameterless delegate type that gives the lambda in SetOperName the concrete Delegate
        /// type Dispatcher.BeginInvoke needs.
        /// </summary>
        private delegate void ShowDelegate();

        #endregion
    }
}
