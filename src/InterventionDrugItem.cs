namespace LanbeFen
{
    /// <summary>
    /// An intervention drug of the drug list; like RadiopharMaceuticalItem, every value is held as
    /// a string and each setter raises PropertyChanged.
    /// </summary>
    public class InterventionDrugItem : DrugItem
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
    }
}
