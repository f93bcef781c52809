/*
 * Coordinates the acquisition parameter panels. It owns one model per panel (position, detectors,
 * image, energy and corrections, main visibility flags), fills their choice lists from
 * NovelSPECTAcqConfig, and gathers or restores scan parameters by delegating to each panel model.
 * SetScanType must run before the panels are used, because it supplies the positions, energy
 * sessions, collimators, detector modes, matrix sizes and starting angles the views bind to;
 * SetParams calls it again with the stored scan type. GetParams fills location, detector imaging
 * and whole-body stop records and stops when the position model reports failure. Callers can
 * register callbacks for table position and protocol changes.
 */
using NovelSPECTAcqDefine;
using LanbeFen.Other;
using LanbeFen.MainParamCtrls.Models;
using LanbeFen.NovelCTParamCtrls.Command;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using System;
using NovelMedicalPlatformConfigNS;

namespace LanbeFen.MainParamCtrls.ViewModels
{
    public class AcqMainCtrlViewModel : BaseViewModel
    {
        /// <summary>
        /// The models are created before InitCtrls, which reads MainCtrlModel. The position model
        /// is also handed to the supplied OtherControl, so both share one instance. Only three of
        /// the ICommand properties are assigned in this constructor.
        /// </summary>
        public AcqMainCtrlViewModel(OtherControl othercontrol)
        {
            CollimatorSelectionChanged = new RelayCommandExc(CollimatorSelecedChanged);
            ProtocolSourceChanged = new RelayCommandExc(OnProtocolSourceChanged);
            CalcTablePositionCommand = new RelayCommandExc(OnCalcTablePositionCommand);

            MainCtrlModel = new AcqMainCtrlModel();
            AcqPositionModel = new AcqPositionModel();
            AcqDetectorSet = new AcqDetectorSetModel();
            ImageSetModel = new AcqImageSetModel();
            EnergyAndCorrectSetModel = new AcqEnergyAndCorrectSetModel();

            positionDataSource = new ObservableCollection<NovelSPECTAcqConfigItem>();
            orientatinDataSource = new ObservableCollection<NovelSPECTAcqConfigItem>();
            energies = new ObservableCollection<NovelSPECTAcqConfigItem>();
            collimatorDataSource = new ObservableCollection<NovelValue>();
            if (othercontrol != null)
            {
                othercontrol.m_AcqPositionModel = this.AcqPositionModel;
            }
            InitCtrls();
        }

        public AcqMainCtrlModel MainCtrlModel { get; set; }
        public AcqPositionModel AcqPositionModel { get; set; }
        public AcqDetectorSetModel AcqDetectorSet { get; set; }
        public AcqImageSetModel ImageSetModel { get; set; }
        public AcqEnergyAndCorrectSetModel EnergyAndCorrectSetModel { get; set; }
        /// <summary>
        /// Assigned in this class only by SetVisibility, for whole-body scans.
        /// </summary>
        public AcqStopConditionWholeModel StopConditionWholeModel { get; set; }
        public NovelScanLocationParam.GantryDetectorMode CurrentDetectorMode { get; set; }
        private NovelScanType scanType;
        private ObservableCollection<NovelSPECTAcqConfigItem> positionDataSource;
        private ObservableCollection<NovelSPECTAcqConfigItem> orientatinDataSource;
        private ObservableCollection<NovelSPECTAcqConfigItem> energies;
        private ObservableCollection<NovelValue> collimatorDataSource;
        private ObservableCollection<NovelValue> probeModeDataSource;
        private AcqPositionModel selectedItem;

        public AcqPositionModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

       

        /// <summary>
        /// Rebuilds every choice list for the given scan type and detector mode and pushes the
        /// lists into the panel models. The position, energy and detector-mode collections get new
        /// instances, while the collimator collection is cleared and refilled in place. If the
        /// config returns null or no energy sessions, the energy list ends up empty. If detector
        /// modes are null or empty, the previous probe-mode list is kept, or null on a first call.
        /// </summary>
        public void SetScanType(NovelScanType AcqType, NovelScanLocationParam.GantryDetectorMode detectorMode)
        {
            scanType = AcqType;
            CurrentDetectorMode = detectorMode;
            SetVisibility(scanType);

            NovelSPECTAcqConfigItem[] Positions = NovelSPECTAcqConfig.Instance.GetPatientPositions(AcqType, detectorMode);
            NovelSPECTAcqConfigItem[] EnergySessions = NovelSPECTAcqConfig.Instance.GetEnergySessions();
            NM_CollimatorParam[] CollimatorPresets = NovelSPECTAcqConfig.Instance.GetAllCollimators(false);
            NovelSPECTAcqConfigItem[] vecDetectorModes = NovelSPECTAcqConfig.Instance.GetWHOLEBODY_DetectorModes();
            positionDataSource = new ObservableCollection<NovelSPECTAcqConfigItem>();
            // Positions is iterated without a null check, so the config must return an array for
            // every scan type and mode.
            foreach (NovelSPECTAcqConfigItem pos in Positions)
            {
                positionDataSource.Add(pos);
            }

            energies = new ObservableCollection<NovelSPECTAcqConfigItem>();
            if (EnergySessions != null && EnergySessions.Length > 0)
            {
                foreach (NovelSPECTAcqConfigItem s in EnergySessions)
                {
                    energies.Add(s);

                }

            }
            // On a null or empty collimator result, the previous list is left as it was.
            if (CollimatorPresets != null && CollimatorPresets.Length > 0)
            {
                collimatorDataSource.Clear();
                foreach (NM_CollimatorParam s in CollimatorPresets)
                {
                    NovelValue novelValue = new NovelValue();
                    novelValue.Name = s.strCollName;
                    // The numeric collimator ID is kept as text in Value;
                    // AcqEnergyAndCorrectSetModel.GetParams parses it back into nCollID.
                    novelValue.Value = s.shCollID.ToString();
                    collimatorDataSource.Add(novelValue);
                }
            }
            if (vecDetectorModes != null && vecDetectorModes.Length > 0)
            {
                probeModeDataSource = new ObservableCollection<NovelValue>();
                for (int i = 0; i < vecDetectorModes.Length; i++)
                {
                    NovelValue novelValue = new NovelValue();
                    novelValue.Name = vecDetectorModes[i].Name;
                    // The mode ID is stored as text in Value, next to its display name.
                    novelValue.Value = vecDetectorModes[i].ID.ToString();

                    probeModeDataSource.Add(novelValue);
                }
            }

            AcqPositionModel.PatientPositionsDataSource = positionDataSource;
            EnergyAndCorrectSetModel.EnergySessionsSource = energies;
            EnergyAndCorrectSetModel.CollimatorSource = collimatorDataSource;
            AcqPositionModel.ProbeModeDataSource = probeModeDataSource;

            // Whole-body scans offer rectangular matrices; all other scan types offer square sizes
            // from 32*32 to 512*512.
            if (AcqType == NovelScanType.Whole)
            {
                ImageSetModel.MatrixSource = new List<NovelValue>() {
                    new NovelValue(){Name="256*512"},
                    new NovelValue(){Name="256*1024"},
                    new NovelValue(){Name="512*1024"}
                };
            }
            else
            {
                ImageSetModel.MatrixSource = new List<NovelValue>() {
                    new NovelValue(){Name="32*32"},
                    new NovelValue(){Name="64*64"},
                    new NovelValue(){Name="128*128"},
                    new NovelValue(){Name="256*256"},
                    new NovelValue(){Name="512*512"},
                };

                // When the platform flag SystemConfig\ScanConfig\QCScan is on, two larger square
                // sizes are appended for scans that are not whole-body.
                bool bQCScan = NovelMedicalPlatformConfig.Instance().GetConfigValueBoolean("SystemConfig\\ScanConfig\\QCScan");
                if (bQCScan)
                {
                    ImageSetModel.MatrixSource.Add(new NovelValue() { Name = "1024*1024" });
                    ImageSetModel.MatrixSource.Add(new NovelValue() { Name = "2048*2048" });
                }
            }

            // The starting-angle choices are the same for every scan type.
            AcqPositionModel.StartingAngleSource = new List<NovelValue>() {
                    new NovelValue(){Name="0"},
                    new NovelValue(){Name="45"},
                    new NovelValue(){Name="90"},
                    new NovelValue(){Name="135"},
                    new NovelValue(){Name="170"},
                    new NovelValue(){Name="180"},
                    new NovelValue(){Name="225"},
                    new NovelValue(){Name="270"},
                    new NovelValue(){Name="-45"},
                    new NovelValue(){Name="-90"},
                    new NovelValue(){Name="-135"},
                    new NovelValue(){Name="-180"},
                    new NovelValue(){Name="-225"},
                    new NovelValue(){Name="-270"},
            };
        }
        /// <summary>
        /// Starts with every optional section of the main panel collapsed; SetVisibility later
        /// reveals the ones a scan type needs.
        /// </summary>
        private void InitCtrls()
        {
            if (MainCtrlModel != null)
            {
          
                MainCtrlModel.StopConditionGeneralVisibility = Visibility.Collapsed;
                MainCtrlModel.StopConditionTDVisibility = Visibility.Collapsed;
                MainCtrlModel.StopConditionTGVisibility = Visibility.Collapsed;
                MainCtrlModel.CTSetVisibility = Visibility.Collapsed;
                MainCtrlModel.StopConditionWholeVisibility = Visibility.Collapsed;
                MainCtrlModel.CTSetVisibility = Visibility.Collapsed;
                MainCtrlModel.HeartVisibility = Visibility.Collapsed;
                MainCtrlModel.IsStartingAngle = Visibility.Collapsed;
                MainCtrlModel.IsAcqContinousOrDynamicVisibility = Visibility.Collapsed;
                MainCtrlModel.StopConditionBeatsVisibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Only whole-body scans change visibility here. They show the whole-body stop condition,
        /// hide the scan location section, and replace StopConditionWholeModel with a new instance
        /// on each call. AcqType_WendLesAcq and all other types keep the collapsed defaults.
        /// </summary>
        private void SetVisibility(NovelScanType scanType)
        {
            switch (scanType)
            {
               
                case NovelScanType.Whole:
                    {
                        StopConditionWholeModel = new AcqStopConditionWholeModel();
                        MainCtrlModel.StopConditionWholeVisibility = Visibility.Visible;
                        AcqPositionModel.ScanlocationVisibility = Visibility.Collapsed;
                    }
                    break;
                case NovelScanType.AcqType_WendLesAcq:
                    break;
            }

        }

        public ICommand EnergySelectionChanged { get; set; }
        public ICommand CollimatorSelectionChanged { get; set; }
        public ICommand DetectorSelectionChanged { get; set; }
        public ICommand ProtocolSourceChanged { get; set; }
        public ICommand RotationOrientationTypeChanged { get; set; }
        public ICommand CalcTablePositionCommand { get; set; }
        public ICommand InputStopTimeCommand { get; set; }
        private void CollimatorSelecedChanged()
        {

        }
        /// <summary>
        /// Returns early when the detector model is missing. Otherwise it looks up the session for
        /// the selected energy preset, and a null session adds nothing.
        /// </summary>
        private void EnergySelectedChanged()
        {
            if (AcqDetectorSet == null)
            {
                return;
            }
            ObservableCollection<EnergySet> EnergyData = new ObservableCollection<EnergySet>();
            EnergySession session = GetEnergySessionInfo(EnergyAndCorrectSetModel.EnergyPreset);
            if (session != null)
            {
                session.vecEnergySets.ForEach(energySet =>
                {
                    EnergyData.Add(energySet);
                });
            }
        }

        private Action ProtocolSourceChangedAction;
        /// <summary>
        /// Stores a single callback; registering again replaces the previous one rather than adding
        /// to it.
        /// </summary>
        public void OnProtocolChangedAction(Action action)
        {
            ProtocolSourceChangedAction = action;
        }
        /// <summary>
        /// Invokes the registered protocol callback only if one has been set.
        /// </summary>
        private void OnProtocolChangedAction()
        {
            if (ProtocolSourceChangedAction != null)
            {
                ProtocolSourceChangedAction();
            }
        }
        private void OnProtocolSourceChanged()
        {
        }
        private Action PositionAction;

        /// <summary>
        /// Like OnProtocolChangedAction, this keeps only the latest callback.
        /// </summary>
        public void OnPositionAction(Action positionInfo)
        {
            PositionAction = positionInfo;
        }
        public void OnCalcTablePositionCommand()
        {
            OnCacTablePosition();
        }

        /// <summary>
        /// Recalculates the table position first and then runs the callback, so the callback sees
        /// the updated values. Nothing happens when the position model is null.
        /// </summary>
        private void OnCacTablePosition()
        {
            if (AcqPositionModel != null)
            {
                AcqPositionModel.CalcTablePosition();
                if (PositionAction != null)
                {
                    PositionAction();
                }
            }
        }

        private bool bChangedValue = false;

        /// <summary>
        /// Returns whatever the config singleton holds for that name.
        /// </summary>
        private EnergySession GetEnergySessionInfo(string energyName)
        {
            return NovelSPECTAcqConfig.Instance.GetEnergySession(energyName);

        }

        /// <summary>
        /// Fills the location and detector records first and the whole-body stop criteria last. A
        /// false result from either position-model step returns false at once and leaves the later
        /// records untouched.
        /// </summary>
        public bool GetParams(ref NovelScanLocationParam locationScanParam, ref NovelDetectorImaging detectorImageParam, ref NovelWholeBodyScanStopCriteria wholeBodyScanStopCriteria)
        {
            if (!GetParams(ref locationScanParam, ref detectorImageParam))
                return false;
            if (!this.AcqPositionModel.GetParams(ref wholeBodyScanStopCriteria))
                return false;      

            return true;
        }
        /// <summary>
        /// The detector, image and energy models all write into the same detector imaging record,
        /// in that order, and the detector model clears the detector list first. Only the position
        /// model's result decides the return value.
        /// </summary>
        private bool GetParams(ref NovelScanLocationParam locationScanParam, ref NovelDetectorImaging detectorImageParam)
        {
            if (!this.AcqPositionModel.GetParams(ref locationScanParam))
                return false;
            this.AcqDetectorSet.GetParams(ref detectorImageParam);
            this.ImageSetModel.GetParams(ref detectorImageParam);
            this.EnergyAndCorrectSetModel.GetParams(ref detectorImageParam);

            return true;
        }

        /// <summary>
        /// Restores all panels from a stored whole-body parameter set. The stop criteria are
        /// applied last, after SetScanType has rebuilt the choice lists. Always returns true.
        /// </summary>
        public bool SetParams(NovelWholeBodyScanParam novelWholeBodyScanParama)
        {
            SetParams(novelWholeBodyScanParama.locationScanParam,
            novelWholeBodyScanParama.detectorImageParam,
            novelWholeBodyScanParama.genenralScanParam);
            AcqPositionModel.SetParams(novelWholeBodyScanParama.wbStopCriteria);
            return true;
        }
        private bool SetParams(NovelScanLocationParam locationScanParam,
            NovelDetectorImaging detectorImageParam,
            NovelGeneralScanParam generalScanparam)
        {
            // Rebuilds the choice lists from the stored scan type and the record's detector mode
            // before any values are set, so the restored selections refer to current lists.
            SetScanType(scanType, locationScanParam.eDetectorMode);
            // The position model receives both the location record and the general scan record.
            AcqPositionModel.SetParams(locationScanParam);
            AcqPositionModel.SetParams(generalScanparam);
            AcqDetectorSet.SetParams(detectorImageParam);
            ImageSetModel.SetParams(detectorImageParam);
            EnergyAndCorrectSetModel.SetParams(detectorImageParam);

            return true;
        }
    }
}
