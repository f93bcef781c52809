/*
 * Binds the energy-session preset, the collimator preset and six correction switches for the view,
 * and copies them to and from a NovelDetectorImaging record. AcqMainCtrlViewModel.SetScanType
 * fills the two source collections. GetParams reads CollimatorSource to turn the chosen collimator
 * name into a numeric ID, so that collection must be assigned before GetParams runs. SetParams
 * writes the names and flags back but does not touch nCollID.
 */
using NovelSPECTAcqDefine;
using LanbeFen.MainParamCtrls.ViewModels;
using System.Collections.ObjectModel;

namespace LanbeFen.MainParamCtrls.Models
{
    public class AcqEnergyAndCorrectSetModel : BaseViewModel
    {
        /// <summary>
        /// Items offered for the energy-session choice. The main view model replaces the whole
        /// collection rather than editing it.
        /// </summary>
        private ObservableCollection<NovelSPECTAcqConfigItem> _EnergySessionsSource;
        private ObservableCollection<NovelValue> _CollimatorSource;
        private string energyPreset;
        public string EnergyPreset { get {return energyPreset; } set { energyPreset = value;OnPropertyChanged("EnergyPreset"); } }
        private string collimatorPreset;
        public string CollimatorPreset { get { return collimatorPreset; } set { collimatorPreset = value; OnPropertyChanged("CollimatorPreset"); } }
        private bool bIsUseFloodCorr;
        public bool IsUseFloodCorr { get { return bIsUseFloodCorr; } set { bIsUseFloodCorr = value; OnPropertyChanged("IsUseFloodCorr"); } }
        private bool bIsUseEnergyCorr;
        public bool IsUseEnergyCorr { get { return bIsUseEnergyCorr; } set { bIsUseEnergyCorr = value; OnPropertyChanged("IsUseEnergyCorr"); } }
        private bool bIsUseLinearCorr;
        public bool IsUseLinearCorr { get { return bIsUseLinearCorr; } set { bIsUseLinearCorr = value; OnPropertyChanged("IsUseLinearCorr"); } }
        private bool bIsUseDecayCorr;
        public bool IsUseDecayCorr { get { return bIsUseDecayCorr; } set { bIsUseDecayCorr = value; OnPropertyChanged("IsUseDecayCorr"); } }
        private bool bIsUseCorCorr;
        public bool IsUseCorCorr { get { return bIsUseCorCorr; } set { bIsUseCorCorr = value; OnPropertyChanged("IsUseCorCorr"); } }
        private bool bIsUseDeadTimeCorr;
        public bool IsUseDeadTimeCorr { get { return bIsUseDeadTimeCorr; } set { bIsUseDeadTimeCorr = value; OnPropertyChanged("IsUseDeadTimeCorr"); } }

        public ObservableCollection<NovelSPECTAcqConfigItem> EnergySessionsSource { get => _EnergySessionsSource; set { _EnergySessionsSource = value; OnPropertyChanged("EnergySessionsSource"); } }
        public ObservableCollection<NovelValue> CollimatorSource { get => _CollimatorSource; set { _CollimatorSource = value; OnPropertyChanged("CollimatorSource"); } }

        /// <summary>
        /// Copies the preset names and correction flags one to one, then looks up the collimator
        /// ID. Always returns true.
        /// </summary>
        public bool GetParams(ref NovelDetectorImaging detectorImaging)
        {
            detectorImaging.strEnergySession = this.EnergyPreset;
            detectorImaging.bUseFloodCorr = IsUseFloodCorr;
            detectorImaging.bUseEnergyCorr = IsUseEnergyCorr;
            detectorImaging.bUseLinearCorr = IsUseLinearCorr;
            detectorImaging.bUseDecayCorr = IsUseDecayCorr;
            detectorImaging.bUseCorCorr = IsUseCorCorr;
            detectorImaging.bUseDeadTimeCorr = IsUseDeadTimeCorr;
            detectorImaging.strCollName = CollimatorPreset;

            // Finds the first entry whose Name equals CollimatorPreset and whose Value is
            // non-empty. For example, Name "X" with Value "3" sets nCollID to 3. If no entry
            // matches, or Value isn't an integer, nCollID keeps whatever the record already held.
            // CollimatorSource must not be null here.
            foreach (var item in CollimatorSource)
            {
                if (item.Name == CollimatorPreset && !string.IsNullOrEmpty(item.Value))
                {
                    int result;
                    if (int.TryParse(item.Value, out result))
                    {
                        detectorImaging.nCollID = result;
                    }
                    // Stops at the first matching entry even when its Value fails to parse, so a
                    // later entry with the same name is never tried.
                    break;
                }


            }
            return true;
        }

        /// <summary>
        /// Restores the preset names and flags only. The collimator ID is not read back; GetParams
        /// derives it again from the name.
        /// </summary>
        public bool SetParams(NovelDetectorImaging detectorImaging)
        {
            this.EnergyPreset = detectorImaging.strEnergySession;
            this.CollimatorPreset = detectorImaging.strCollName;

            this.IsUseFloodCorr = detectorImaging.bUseFloodCorr;
            this.IsUseEnergyCorr = detectorImaging.bUseEnergyCorr;
            this.IsUseLinearCorr = detectorImaging.bUseLinearCorr;
            this.IsUseDecayCorr = detectorImaging.bUseDecayCorr;
            this.IsUseCorCorr = detectorImaging.bUseCorCorr;
            this.IsUseDeadTimeCorr = detectorImaging.bUseDeadTimeCorr;
            return true;
        }
    }

}
