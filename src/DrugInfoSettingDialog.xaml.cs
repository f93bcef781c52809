/*
 * A WPF dialog that edits one administration record, which is either a RadiopharMaceuticalItem or
 * an InterventionDrugItem, working directly on the object the caller passes in. The constructor
 * copies the item's fields into text boxes and combo boxes, and splits each stored date string
 * into five year, month, day, hour and minute boxes. When OK is clicked, SaveData writes the
 * controls back into the same item, joining the date boxes with underscores, and then the window
 * closes. After closing, the caller reads IsClickOKBtn to learn whether the item was written or
 * left untouched.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using LanbeFen;

namespace LanbeFen
{
    /// <summary>
    /// Adds only the name to the shared DrugItem fields. Its setter raises PropertyChanged through
    /// the base class's protected internal OnPropertyChanged, so a name change is reported the same
    /// way as any other field.
    /// </summary>
    public class RadiopharMaceuticalItem : DrugItem
    {
        // 放射药物名称
        private string _radiopharMaceuticalName = null;
        public string RadiopharMaceuticalName
        {
            get { return _radiopharMaceuticalName; }
            set
            {
                _radiopharMaceuticalName = value;
                OnPropertyChanged("RadiopharMaceuticalName");
            }
        }
    }

    /// <summary>
    /// What a radiopharmaceutical and an intervention drug share: everything but the name.
    /// </summary>
    public class DrugItem : INotifyPropertyChanged
    {
        // 药剂分类
        private string _Category = null;
        /// <summary>
        /// Every field is kept as a string, including the times and the activities. Each setter
        /// raises PropertyChanged every time it is called, even when the new value equals the old
        /// one.
        /// </summary>
        public string Category
        {
            get { return _Category; }
            set
            {
                _Category = value;
                OnPropertyChanged("Category");
            }
        }

        // 注射人员
        private string _AdministeredBy = null;
        public string AdministeredBy
        {
            get { return _AdministeredBy; }
            set
            {
                _AdministeredBy = value;
                OnPropertyChanged("AdministeredBy");
            }
        }

        // 预约日期时间
        private string _preInjectionDateTime = null;
        /// <summary>
        /// When written by the dialog, each of the three times has the form
        /// year_month_day_hour_minute; for example, boxes 1, 2, 3, 4, 5 are stored as "1_2_3_4_5".
        /// </summary>
        public string PreInjectionDateTime
        {
            get { return _preInjectionDateTime; }
            set
            {
                _preInjectionDateTime = value;
                OnPropertyChanged("PreInjectionDateTime");
            }
        }

        // 注射日期时间
        private string _administrationDateTime = null;
        public string AdministrationDateTime
        {
            get { return _administrationDateTime; }
            set
            {
                _administrationDateTime = value;
                OnPropertyChanged("AdministrationDateTime");
            }
        }

        // 注射后日期时间
        private string _postInjectionDateTime = null;
        public string PostInjectionDateTime
        {
            get { return _postInjectionDateTime; }
            set
            {
                _postInjectionDateTime = value;
                OnPropertyChanged("PostInjectionDateTime");
            }
        }

        // 注射前剂量
        private string _preInjectionActivityMBq = null;
        /// <summary>
        /// Activity values are never parsed as numbers here, so whatever text is typed in the MBq
        /// boxes is stored as is.
        /// </summary>
        public string PreInjectionActivityMBq
        {
            get { return _preInjectionActivityMBq; }
            set
            {
                _preInjectionActivityMBq = value;
                OnPropertyChanged("PreInjectionActivityMBq");
            }
        }

        // 注射剂量
        private string _administrationActivityMBq = null;
        public string AdministrationActivityMBq
        {
            get { return _administrationActivityMBq; }
            set
            {
                _administrationActivityMBq = value;
                OnPropertyChanged("AdministrationActivityMBq");
            }
        }

        // 注射后剂量
        private string _postInjectionActivityMBq = null;
        public string PostInjectionActivityMBq
        {
            get { return _postInjectionActivityMBq; }
            set
            {
                _postInjectionActivityMBq = value;
                OnPropertyChanged("PostInjectionActivityMBq");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising the event when nothing has subscribed to PropertyChanged.
        /// </summary>
        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public partial class DrugInfoSettingDialog : Window
    {
        #region 成员变量
        /// <summary>
        /// The constructor sets only one of the two item properties, depending on the drug type.
        /// SaveData relies on exactly that one being non-null.
        /// </summary>
        public InterventionDrugItem m_interventionDrugItem
        {
            get
            { 
                return _interventionDrugItem;
            }
            set
            {
                _interventionDrugItem = value;
            }
        }
        public RadiopharMaceuticalItem m_radiopharMaceuticalItem
        {
            get
            {
                return _radiopharMaceuticalItem;
            }
            set
            {
                _radiopharMaceuticalItem = value;
            }
        }

        /// <summary>
        /// This stays false unless OK is pressed. Closing the window any other way leaves the
        /// initial false, and in that case the item has not been saved.
        /// </summary>
        public bool IsClickOKBtn
        {
            get
            {
                return _bIsClickOKBtn;
            }
            set
            {
                _bIsClickOKBtn = value;
            }
        }
        #endregion

        #region 私有变量
        private InterventionDrugItem _interventionDrugItem = null;
        private RadiopharMaceuticalItem _radiopharMaceuticalItem = null;
        /// <summary>
        /// The constructor compares the drug type against this value with ==, which is an exact,
        /// case-sensitive match. Any other string, including null, takes the intervention-drug
        /// branch.
        /// </summary>
        private string DRUG_Type_RadiopharMaceutical = "RadiopharMaceutical";
        private bool _bIsClickOKBtn = false;
        #endregion

        /// <summary>
        /// bIsAddNew only changes the title. drugObj is read in both cases, so an existing item
        /// object must be passed in even when adding a new record.
        /// </summary>
        public DrugInfoSettingDialog(bool bIsAddNew, string strDrugType, object drugObj)
        {
            InitializeComponent();
            //生成新Item
            if (bIsAddNew) this.Title = "Add Administration";
            else this.Title = "Edit Administration";

            //初始化分类内容
            categoryConnect_cobx.Items.Add("Lungs");
            // The fixed entries are added first. The item's own category is appended below only if
            // it is not already among them.
            categoryConnect_cobx.Items.Add("Test1");

            administeredBy_cobx.Items.Add("Select");
            administeredBy_cobx.Items.Add("Select");

            #region 时间相关内容

            // These fifteen locals start as null. A stored time that is null or empty is never
            // parsed, so its five boxes end up empty.
            string strPreYear = null;
            string strPreMonth = null;
            string strPreDay = null;
            string strPreHour = null;
            string strPreMinute = null;

            string strAdYear = null;
            string strAdMonth = null;
            string strAdDay = null;
            string strAdHour = null;
            string strAdMinute = null;

            string strPostYear = null;
            string strPostMonth = null;
            string strPostDay = null;
            string strPostHour = null;
            string strPostMinute = null;
            #endregion

            //初始化数值
            if (this.DRUG_Type_RadiopharMaceutical == strDrugType)
            {
                // Precondition: on this branch drugObj must be a RadiopharMaceuticalItem. If it is
                // not, the as cast gives null and the next line dereferences it.
                m_radiopharMaceuticalItem = drugObj as RadiopharMaceuticalItem;

                this.administrationConnect_tbx.Text = m_radiopharMaceuticalItem.RadiopharMaceuticalName;
                this.administrationLable_tblk.Text = m_radiopharMaceuticalItem.RadiopharMaceuticalName;

                //categoryConnect_cobx
                if (!categoryConnect_cobx.Items.Contains(m_radiopharMaceuticalItem.Category))
                {
                    // The stored value is added to Items so that the SelectedItem assignment
                    // further down has a matching entry to select.
                    categoryConnect_cobx.Items.Add(m_radiopharMaceuticalItem.Category);
                }

                //administeredBy_cobx
                if (!administeredBy_cobx.Items.Contains(m_radiopharMaceuticalItem.AdministeredBy))
                {
                    administeredBy_cobx.Items.Add(m_radiopharMaceuticalItem.AdministeredBy);
                }

                // Activities are copied back unchanged as text.
                this.perMBq.Text = m_radiopharMaceuticalItem.PreInjectionActivityMBq;
                this.adMBq.Text = m_radiopharMaceuticalItem.AdministrationActivityMBq;
                this.postMBq.Text = m_radiopharMaceuticalItem.PostInjectionActivityMBq;

                // The selection is set only after the items have been added, so the stored
                // category and administrator can be found in the lists.
                categoryConnect_cobx.SelectedItem = m_radiopharMaceuticalItem.Category;
                administeredBy_cobx.SelectedItem = m_radiopharMaceuticalItem.AdministeredBy;

                //时间相关
                //预约
                if (!string.IsNullOrEmpty(m_radiopharMaceuticalItem.PreInjectionDateTime))
                {
                    // Each time is split only when it is non-empty. The other times keep their
                    // null locals.
                    ConvertDateTimeToUIData(m_radiopharMaceuticalItem.PreInjectionDateTime, out strPreYear, out strPreMonth, out strPreDay, out strPreHour, out strPreMinute); 
                }
                //注射
                if (!string.IsNullOrEmpty(m_radiopharMaceuticalItem.AdministrationDateTime))
                {
                    ConvertDateTimeToUIData(m_radiopharMaceuticalItem.AdministrationDateTime, out strAdYear, out strAdMonth, out strAdDay, out strAdHour, out strAdMinute);
                }
                //注射后
                if (!string.IsNullOrEmpty(m_radiopharMaceuticalItem.PostInjectionDateTime))
                {
                    ConvertDateTimeToUIData(m_radiopharMaceuticalItem.PostInjectionDateTime, out strPostYear, out strPostMonth, out strPostDay, out strPostHour, out strPostMinute);
                }
            }
            else
            {
                // Precondition: on this branch drugObj must be an InterventionDrugItem, for the
                // same reason as in the radiopharmaceutical branch.
                m_interventionDrugItem = drugObj as InterventionDrugItem;


                this.administrationConnect_tbx.Text = m_interventionDrugItem.InterventionDrugName;
                this.administrationLable_tblk.Text = m_interventionDrugItem.InterventionDrugName;

                //categoryConnect_cobx
                if (!categoryConnect_cobx.Items.Contains(m_interventionDrugItem.Category))
                {
                    categoryConnect_cobx.Items.Add(m_interventionDrugItem.Category);
                }

                //administeredBy_cobx
                if (!administeredBy_cobx.Items.Contains(m_interventionDrugItem.AdministeredBy))
                {
                    administeredBy_cobx.Items.Add(m_interventionDrugItem.AdministeredBy);
                }

                this.perMBq.Text = m_interventionDrugItem.PreInjectionActivityMBq;
                this.adMBq.Text = m_interventionDrugItem.AdministrationActivityMBq;
                this.postMBq.Text = m_interventionDrugItem.PostInjectionActivityMBq;

                categoryConnect_cobx.SelectedItem = m_interventionDrugItem.Category;
                administeredBy_cobx.SelectedItem = m_interventionDrugItem.AdministeredBy;

                //时间相关
                //预约
                if (!string.IsNullOrEmpty(m_interventionDrugItem.PreInjectionDateTime))
                {
                    ConvertDateTimeToUIData(m_interventionDrugItem.PreInjectionDateTime, out strPreYear, out strPreMonth, out strPreDay, out strPreHour, out strPreMinute);
                }
                //注射
                if (!string.IsNullOrEmpty(m_interventionDrugItem.AdministrationDateTime))
                {
                    ConvertDateTimeToUIData(m_interventionDrugItem.AdministrationDateTime, out strAdYear, out strAdMonth, out strAdDay, out strAdHour, out strAdMinute);
                }
                //注射后
                if (!string.IsNullOrEmpty(m_interventionDrugItem.PostInjectionDateTime))
                {
                    ConvertDateTimeToUIData(m_interventionDrugItem.PostInjectionDateTime, out strPostYear, out strPostMonth, out strPostDay, out strPostHour, out strPostMinute);
                }
            }

            // Both branches finish here, so all fifteen date boxes are filled the same way
            // whichever drug type was loaded.
            this.preYear_tbox.Text = strPreYear;
            this.preMonth_tbox.Text = strPreMonth;
            this.preDay_tbox.Text = strPreDay;
            this.preHour_tbox.Text = strPreHour;
            this.preMin_tbox.Text = strPreMinute;

            this.adYear_tbox.Text = strAdYear;
            this.adMonth_tbox.Text = strAdMonth;
            this.adDay_tbox.Text = strAdDay;
            this.adHour_tbox.Text = strAdHour;
            this.adMin_tbox.Text = strAdMinute;

            this.postYear_tbox.Text = strPostYear;
            this.postMonth_tbox.Text = strPostMonth;
            this.postDay_tbox.Text = strPostDay;
            this.postHour_tbox.Text = strPostHour;
            this.postMin_tbox.Text = strPostMinute;
        }

        // 将存储的日期在UI上展示
        private void ConvertDateTimeToUIData(string strDataTime, out string strYear, out string strMonth, out string strDay, out string strHour, out string strMinute)
        {
            // All outputs are cleared first. A stored string with no underscore therefore leaves
            // all five boxes empty instead of putting the whole text in the year box.
            strYear = null;
            strMonth = null;
            strDay = null;
            strHour = null;
            strMinute = null;

            if (strDataTime.Contains("_"))
            {
                // The stored string is split on every underscore. For example, "1_2_3_4_5" gives
                // year 1, month 2, day 3, hour 4 and minute 5. With "1_2" only the year and month
                // are filled, and any parts after the fifth are ignored.
                string[] strArray = strDataTime.Split('_');
                if (0 < strArray.Length) strYear = strArray[0];
                if (1 < strArray.Length) strMonth = strArray[1];
                if (2 < strArray.Length) strDay = strArray[2];
                if (3 < strArray.Length) strHour = strArray[3];
                if (4 < strArray.Length) strMinute = strArray[4];
            }
        }

        // 将UI上输入的日期转换存储
        private void ConvertUIDataToDateTime(out string strDataTime, string strYear, string strMonth, string strDay, string strHour, string strMinute)
        {
            // 直接将用户输入的数据进行整理成字符串
            strDataTime = strYear + "_" + strMonth + "_" + strDay + "_" + strHour + "_" + strMinute;
        }

        /// <summary>
        /// The name goes to whichever item the constructor set, with the radiopharmaceutical item
        /// checked first. The remaining fields are written through the shared DrugItem base.
        /// </summary>
        private void SaveData()
        {
            if (m_radiopharMaceuticalItem != null)
            {
                m_radiopharMaceuticalItem.RadiopharMaceuticalName = administrationConnect_tbx.Text;
            }
            else if (m_interventionDrugItem != null)
            {
                m_interventionDrugItem.InterventionDrugName = administrationConnect_tbx.Text;
            }

            // Apart from the name, both kinds of drug are stored the same way.
            DrugItem drugItem = (DrugItem)m_radiopharMaceuticalItem ?? m_interventionDrugItem;
            // The cast lets ?? combine the two item types as DrugItem. If both items happen to be
            // set, the radiopharmaceutical one wins.
            if (drugItem != null)
            {
                // Category and administrator are overwritten only when a selection exists. With no
                // selection, the item keeps its previous values.
                if (categoryConnect_cobx.SelectedItem != null) drugItem.Category = categoryConnect_cobx.SelectedItem.ToString();
                if (administeredBy_cobx.SelectedItem != null) drugItem.AdministeredBy = administeredBy_cobx.SelectedItem.ToString();
                drugItem.PreInjectionActivityMBq = perMBq.Text;
                drugItem.AdministrationActivityMBq = adMBq.Text;
                drugItem.PostInjectionActivityMBq = postMBq.Text;

                // 将界面操作数据存储为一个字符串
                string strPreTime = null;
                // The times are always rebuilt, even from empty boxes. Five empty boxes give
                // "____", which is non-empty and contains underscores. When the item is reopened,
                // that string is split into five empty strings, so the boxes show empty again.
                ConvertUIDataToDateTime(out strPreTime, preYear_tbox.Text, preMonth_tbox.Text, preDay_tbox.Text, preHour_tbox.Text, preMin_tbox.Text);
                string strAdTime = null;
                ConvertUIDataToDateTime(out strAdTime, adYear_tbox.Text, adMonth_tbox.Text, adDay_tbox.Text, adHour_tbox.Text, adMin_tbox.Text);
                string strPostTime = null;
                ConvertUIDataToDateTime(out strPostTime, postYear_tbox.Text, postMonth_tbox.Text, postDay_tbox.Text, postHour_tbox.Text, postMin_tbox.Text);

                // Each of these assignments raises PropertyChanged on the item.
                drugItem.PreInjectionDateTime = strPreTime;
                drugItem.AdministrationDateTime = strAdTime;
                drugItem.PostInjectionDateTime = strPostTime;
            }
        }

        /// <summary>
        /// These handlers do nothing. Combo box values are read only when SaveData runs.
        /// </summary>
        private void CategoryConnect_cobx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void AdministeredBy_cobx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void EditAdministeredBy_btn_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The item is written before Close, so a caller that checks IsClickOKBtn after the dialog
        /// closes already sees the updated values.
        /// </summary>
        private void Ok_btn_Click(object sender, RoutedEventArgs e)
        {
            this.IsClickOKBtn = true;
            this.SaveData();
            this.Close();
        }

        /// <summary>
        /// Closes without calling SaveData. The constructor only read the item, so it is left
        /// exactly as it was passed in.
        /// </summary>
        private void Cancel_btn_Click(object sender, RoutedEventArgs e)
        {
            this.IsClickOKBtn = false;
            this.Close();
        }

        /// <summary>
        /// The window does no extra work on loading, because all controls are filled in the
        /// constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
