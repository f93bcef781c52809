using System.Collections.ObjectModel;

namespace LanbeFen
{
    /// <summary>
    /// The radiopharmaceutical list that ScanAdvanceSettingControl shows and edits.
    /// </summary>
    public class RadiopharMaceuticalCollection : ObservableCollection<RadiopharMaceuticalItem>
    {
    }

    /// <summary>
    /// The intervention drug list that ScanAdvanceSettingControl shows and edits.
    /// </summary>
    public class InterventionDrugCollection : ObservableCollection<InterventionDrugItem>
    {
    }
}
