using System.ComponentModel;

namespace LanbeFen
{
    /// <summary>
    /// An intervention drug of the drug list. Like RadiopharMaceuticalItem, every value is held as
    /// a string and each setter raises PropertyChanged.
    /// </summary>
    public class InterventionDrugItem : INotifyPropertyChanged
    {
        // 介入药物名称
        private string _interventionDrugName = null;
        public string InterventionDrugName
        {
            get { return _interventionDrugName; }
            set
            {
                _interventionDrugName = value;
                OnPropertyChanged("InterventionDrugName");
            }
        }

        // 药剂分类
        private string _Category = null;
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

        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
