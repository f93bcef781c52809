/*
 * Binds the acquisition position and whole-body scan settings to the view. The SetParams overloads
 * copy a location record, a general scan record and a whole-body stop-criteria record into
 * properties, and the GetParams overloads write them back into records passed by ref. The start,
 * end, bed count, last overlap, direction and length are kept in step through SPECTAcqParamFun.
 * CalTableFovNumber derives the bed count from a start and end, and CalTablePOS places the beds
 * from the start, with failures shown in a message box. Changing the position type or detector
 * mode reloads the orientation choices, and toggling the extender recomputes the table range
 * before running a registered callback.
 */
using NovelMedicalPlatformConfigNS;
using NovelSPECTAcqDefine;
using LanbeFen.MainParamCtrls.Utils.SeldaVia;
using LanbeFen.MainParamCtrls.ViewModels;
using LanbeFen.NovelCTParamCtrls.Command;
using NovelSPECTScanGeneralControl;
using NovelSPECTViewControl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace LanbeFen.MainParamCtrls.Models
{
    /// <summary>
    /// 采集（探测）位置设置Model
    /// </summary>
    public class AcqPositionModel : BaseViewModel, NovelSPECTSideViewControlEventHandler, INovelSPECTScanParamControl
    {
        private string patientPositionType;
        private ObservableCollection<NovelSPECTAcqConfigItem> positionType;
        private ObservableCollection<NovelSPECTAcqConfigItem> _PatientPositionsDataSource;
        private ObservableCollection<NovelValue> _ProbeModeDataSource;
        private string patientOrientationType;
        private NovelScanLocationParam.GantryDetectorMode detectorMode;
        private bool isContourTracing;
        private int tablePosition; // 床板位置
        private double dStartingAngle;
        private int scanDirection;
        private double overlappingRange;
        private double lastoverlappingRange;
        private int bedNumber;
        private string stroverlap;
        private double scanlength;
        private bool bIsScanOnExtenderEnable; // 延长扫描范围
        private double r1;
        private double x1;
        private double x2;
        private double r2;
        private double y2;
        private double y1;
        private double a1;
        private double a2;
        private double scanPositionMin;
        private double scanPositionMax;
        private string _ProbeModeModeType; // 探头采集模式

        private string strScanPart;

        private Visibility contourTracingVisibility;
        private Visibility scanlocationVisibility;

        public Action<AcqPositionModel> PositionAction;

        /// <summary>
        /// Set through OnScanExtenderChanged. It runs after each extender toggle, once
        /// ScanPositionMin and ScanPositionMax have been updated.
        /// </summary>
        private Action ScanOnExtender;
        private Visibility wholeAcqVisibiity;
        /// <summary>
        /// "0" makes GetParams multiply PerStepTime by 1000. Any other value multiplies it by 60
        /// 000.
        /// </summary>
        private string scanModelUnit = "0";
        private ObservableCollection<NovelSPECTAcqConfigItem> acqScanDirectionDataSource;

       

        /// <summary>
        /// Assigned in the constructor so that it runs ScanningTerminationPositionChanged.
        /// </summary>
        public ICommand DScanningTerminationPositionChanged { set; get; }
        private string acqStartPosition = "0";
        private string acqEndPosition = "0";
        private int scanSpeed = 0;
        private int perStepTime = 0;
        /// <summary>
        /// Only IsContinuation decides the mode written by GetParams. IsStep is kept in step only
        /// by SetParams.
        /// </summary>
        private bool isContinuation = true;
        private bool isStep = false;
        private double tableHeight = 100;

        // CT FOV 宽度
        private double fieldOfViewDimensions = Convert.ToDouble(NovelMedicalPlatformConfig.Instance().GetAttributeValue(@"SystemConfig\ScanConfig\FieldOfViewDimensions", "Height")) / 10;
        public double DetectorWith => fieldOfViewDimensions;

        /// <summary>
        /// Also divided by 10, so 50 becomes 5. It is used only to lower the minimum start when the
        /// extender is on.
        /// </summary>
        private double SPECTBedMoveOffset = Convert.ToDouble(NovelMedicalPlatformConfig.Instance().GetConfigValueDouble(@"SystemConfig\ScanConfig\SPECTBedMoveOffset")) / 10.0;

        #region 属性

         #region Group 2 - 
        public ObservableCollection<NovelSPECTAcqConfigItem> PatientPositionsDataSource
         {
             get => _PatientPositionsDataSource;
             set
             {
                 _PatientPositionsDataSource = value;
                 OnPropertyChanged("PatientPositionsDataSource");
             }
         }

         public ObservableCollection<NovelSPECTAcqConfigItem> PatientOrientationsDataSource
         {
             get => positionType;
             set
             {
                 positionType = value;
                 OnPropertyChanged("PatientOrientationsDataSource");
             }
         }

         public ObservableCollection<NovelValue> ProbeModeDataSource
        {
             get => _ProbeModeDataSource;
             set
             {
                 _ProbeModeDataSource = value;
                 OnPropertyChanged("ProbeModeDataSource");
             }
         }

        public string ProbeModeModeType
         {
             get => _ProbeModeModeType;
             set
             {
                 _ProbeModeModeType = value;
                 OnPropertyChanged("ProbeModeModeType");
             }
         }

        
         // 病人位置置类型
         public string PatientPositionType
         {
             get => patientPositionType;
             set
             {
                 patientPositionType = value;
                 OnPropertyChanged("PatientPositionType");
                 // This rebuilds the orientation choices on every assignment. Convert.ToInt32
                 // gives 0 for null and throws on non-numeric text.
                 UpdateOrientationsDataSource(Convert.ToInt32(patientPositionType), DetectorMode);
             }
         }

         public NovelScanLocationParam.GantryDetectorMode DetectorMode
         {
             get => detectorMode;
             set
             {
                 detectorMode = value;
                 OnPropertyChanged("DetectorMode");
                 // If no position type has been set yet, the null string converts to 0, so
                 // position type 0 is used for the lookup.
                 UpdateOrientationsDataSource(Convert.ToInt32(patientPositionType), DetectorMode);
             }
         }

         // 病人方位类型
         public string PatientOrientationType
         {
             get => patientOrientationType;
             set
             {
                 patientOrientationType = value;
                 OnPropertyChanged("PatientOrientationType");
             }
         }

        
         // 轮廓跟踪
         public bool IsContourTracing
         {
             get => isContourTracing;
             set
             {
                 isContourTracing = value;
                 OnPropertyChanged("IsContourTracing");
             }
         }

         // 床板位置
         public int TablePosition
         {
             get => tablePosition;
             set
             {
                 tablePosition = value;
                 OnPropertyChanged("TablePosition");
             }
         }
         public double TableHeight
         {
             get => tableHeight;
             set
             {
                 tableHeight = value;
                 OnPropertyChanged("TableHeight");
             }
         }

         public string ScanPart
         {
             get => strScanPart;
             set
             {
                 strScanPart = value;
                 OnPropertyChanged("ScanPart");
             }
         }

         // 轮廓跟踪显隐
         public Visibility ContourTracingVisibility
         {
             get => contourTracingVisibility;
             set 
             { 
                 contourTracingVisibility = value;
                 OnPropertyChanged("ContourTracingVisibility");
             }
         }

         // 采集方向
         public int ScanDirection
         {
             get => scanDirection;
             set
             {
                 scanDirection = value;
                 OnPropertyChanged("ScanDirection");
             }
         }
        
         // 床板重叠 左右床板的重叠范围
         public string Sroverlap
         {
             get => stroverlap;
             set
             {
                 stroverlap = value;
                 OnPropertyChanged("Sroverlap");
             }
         }
         public double OverlappingRange
         {
             get => overlappingRange;
             set
             {
                 overlappingRange = value;
                 // Neither overlap setter raises its own notification; only the combined text is
                 // announced. For example, 2.5 and 1.2 give "2.50(1.20)cm".
                 Sroverlap = overlappingRange.ToString("F2") + "(" + lastoverlappingRange.ToString("F2") + ")cm";
             }
         }
         public double LastOverlappingRange
         {
             get => lastoverlappingRange;
             set
             {
                 lastoverlappingRange = value;
                 Sroverlap = overlappingRange.ToString("F2") + "(" + lastoverlappingRange.ToString("F2") + ")cm";
             }
         }

         // 扫描长度
         public double Scanlength
         {
             get => scanlength;
             set
             {
                 scanlength = value;
                 OnPropertyChanged("Scanlength");
             }
         }

         public bool IsScanOnExtenderEnable
         {
             get => bIsScanOnExtenderEnable;
             set
             {
                 // Each assignment, even of the same value, recomputes the table range and runs
                 // the extender callback.
                 bIsScanOnExtenderEnable = value;
                 OnPropertyChanged("IsScanOnExtenderEnable");

                 // 扩展范围 改变事情
                 ScanOnExtenderChanged();
             }
         }

         // 床位数
         public int BedNumber
         {
             get => bedNumber;
             set
             {
                 bedNumber = value;
                 // A bed count below 1 is raised to 1, so 0 or -3 is stored as 1. The notification
                 // reports the value after this clamp.
                 bedNumber = Math.Max(bedNumber, 1);
                 OnPropertyChanged("BedNumber");

             }
         }

         public Visibility ScanlocationVisibility
         {
             get => scanlocationVisibility;
             set
             {
                 scanlocationVisibility = value;
                 OnPropertyChanged("ScanlocationVisibility");
             }
         }

         public double R1
         {
             get => r1;
             set
             {
                 r1 = value;
                 OnPropertyChanged("R1");
             }
         }
         public double X1
         {
             get => x1;
             set
             {
                 x1 = value;
                 OnPropertyChanged("X1");
             }
         }
         public double Y1
         {
             get => y1;
             set
             {
                 y1 = value;
                 OnPropertyChanged("Y1");
             }
         }
         public double X2
         {
             get => x2;
             set
             {
                 x2 = value;
                 OnPropertyChanged("X2");
             }
         }
         public double R2
         {
             get => r2;
             set
             {
                 r2 = value;
                 OnPropertyChanged("R2");
             }
         }
         public double Y2
         {
             get => y2;
             set
             {
                 y2 = value;
                 OnPropertyChanged("Y2");
             }
         }
         public double A1
         {
             get => a1;
             set
             {
                 a1 = value;
                 OnPropertyChanged("A1");
             }
         }
         public double A2
         {
             get => a2;
             set
             {
                 a2 = value;
                 OnPropertyChanged("A2");
             }
         }

         public double ScanPositionMin
         {
             get => scanPositionMin;
             set
             {
                 scanPositionMin = value;
                 OnPropertyChanged("ScanPositionMin");
             }
         }
         public double ScanPositionMax
         {
             get => scanPositionMax;
             set
             {
                 scanPositionMax = value;
                 OnPropertyChanged("ScanPositionMax");
             }
         }

         public double StartingAngle
         {
             get => dStartingAngle;
             set
             {
                 dStartingAngle = value;
                 OnPropertyChanged("StartingAngle");
             }
         }

        public List<NovelValue> StartingAngleSource { get; set; } = new List<NovelValue>();

         /// <summary>
         /// This is the collection UpdateOrientationsDataSource fills; after its first fill,
         /// PatientOrientationsDataSource refers to it.
         /// </summary>
         private ObservableCollection<NovelSPECTAcqConfigItem> patientOrientationsDataSource { set; get; } = new ObservableCollection<NovelSPECTAcqConfigItem>();

        #endregion
        public AcqPositionModel()
        {
            // If the config returns null or an empty array, the direction list stays empty.
            acqScanDirectionDataSource = new ObservableCollection<NovelSPECTAcqConfigItem>();
            var acqScanDirectionList = NovelSPECTAcqConfig.Instance.GetScanDirection();
            if (acqScanDirectionList!= null && acqScanDirectionList.Length !=0)
             {
                acqScanDirectionDataSource.Clear();
                 foreach (var acqScanDirection in acqScanDirectionList)
                 {
                    acqScanDirectionDataSource.Add(acqScanDirection); 
                 }
             }
            AcqScanDirectionDataSource = acqScanDirectionDataSource;

            // Runs the overlap setter, so Sroverlap is built with LastOverlappingRange still at 0,
            // which shows as "(0.00)".
            OverlappingRange = NovelSPECTAcqDefine.SPECTAcqParamFun.dTableOverLap;

            DScanningTerminationPositionChanged = new RelayCommandExc(ScanningTerminationPositionChanged);
        }

        #endregion

        #region 方法

        /// <summary>
        /// Writes only the angle, extender, contour, detector mode, orientation and position
        /// fields. Table position and height are left as they are in the record, and the method
        /// always returns true.
        /// </summary>
        public bool GetParams(ref NovelScanLocationParam locationParam)
        {
            // 开始角度
            locationParam.dStartingAngle = StartingAngle;
            // 延长扫描
            locationParam.bScanOnExtender = IsScanOnExtenderEnable;
            // 轮廓跟踪
            locationParam.bBodyContour = IsContourTracing;

            // 探头模式
            if (ProbeModeDataSource != null && 0 < ProbeModeDataSource.Count)
            {
                // The detector mode is taken from the first entry whose Value (the mode's number,
                // as SetParams stores it) matches; an entry with an empty or non-numeric value
                // leaves the record's mode as it was.
                foreach (var item in ProbeModeDataSource)
                {
                    if (item.Value == ProbeModeModeType)
                    {
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            {
                                if (int.TryParse(item.Value, out var ret))
                                {
                                    locationParam.eDetectorMode = (NovelScanLocationParam.GantryDetectorMode)ret;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            //  体位置设置
            if (PatientOrientationType != null)
            {
                // The orientation and position strings hold enum numbers, as SetParams stores
                // them. Non-numeric text throws.
                locationParam.ePatientOrienType = (NovelScanLocationParam.NovelPatientOrientationType)Convert.ToInt32(PatientOrientationType);
            }
            
            if (PatientPositionType != null)
            {
                locationParam.ePatientPosType = (NovelScanLocationParam.NovelPatientPositionType)Convert.ToInt32(PatientPositionType);
            }

            return true;
        }

        /// <summary>
        /// Always returns true. Each assignment goes through a setter, so the notifications and
        /// side effects below all run.
        /// </summary>
        public bool SetParams(NovelScanLocationParam locationParam)
        {
            // 开始角度
            StartingAngle = locationParam.dStartingAngle;
            // 床板位置
            TablePosition = (int)locationParam.nTableTraverse;

            // 探头模式
            ProbeModeModeType = ((int)(locationParam.eDetectorMode)).ToString();
            // Runs before the position type is assigned, so the orientation list is rebuilt once
            // here, possibly with the old position, and again at the next step with the record's
            // position.
            DetectorMode = locationParam.eDetectorMode;

            // 体位置设置
            int pos = Convert.ToInt32(locationParam.ePatientPosType);
            // The selected orientation is assigned only after this, so the rebuilt lists cannot
            // overwrite it.
            PatientPositionType = pos.ToString();

            // 病人方位设置
            PatientOrientationType = Convert.ToInt32(locationParam.ePatientOrienType).ToString();

            // 轮廓跟踪
            IsContourTracing = locationParam.bBodyContour;

            // 床板高度      显示 默认体位应该高度  非默认应该是设置的高度
            TableHeight = locationParam.bDefaultAcqTableHeight ? locationParam.nDefaultTableHeight : locationParam.nTableHeight;

            return true;
        }

        public void SetParams(NovelGeneralScanParam param)
        {
            // 部位显示
            ScanPart = param.strBodyPart;
        }

        public bool GetParams(ref NovelWholeBodyScanStopCriteria stopCriteria)
        {
            // The mode is chosen from IsContinuation alone: false always writes Step.
            if (IsContinuation)
            {
                stopCriteria.eScanMode = NovelWholeBodyScanStopCriteria.WholeBodyScanMode.Continuation;
            }
            else
            {
                stopCriteria.eScanMode = NovelWholeBodyScanStopCriteria.WholeBodyScanMode.Step;
            }

            stopCriteria.dStartScanWB = Convert.ToDouble(AcqStartPosition);

            stopCriteria.dStopScanWB = Convert.ToDouble(AcqEndPosition);

            // Stores the unit number itself, and the next branch uses it to turn PerStepTime into
            // milliseconds.
            stopCriteria.ndateUnit = Convert.ToInt32(ScanModelUnit);

            if (ScanModelUnit.Equals("0"))
            {

                // With unit "0", 5 becomes 5000. With any other unit, 5 becomes 5 × 60 × 1000 =
                // 300 000.
                stopCriteria.nScanTimeStepWB = Convert.ToInt32(PerStepTime) * 1000;
            }
            else
            {
                stopCriteria.nScanTimeStepWB = Convert.ToInt32(PerStepTime * 60) * 1000;
            }
            stopCriteria.nTableScanSpeedWB = ScanSpeed;
            
            stopCriteria.nNumberOfFOV_WB = BedNumber;

            // Always written as 1; the overlap itself is carried in dOverlap and dLastOverlap.
            stopCriteria.nOverlapPixels4FOVs = 1;
            stopCriteria.dOverlap = OverlappingRange;

            stopCriteria.dLastOverlap = LastOverlappingRange;
            return true;
        }

        /// <summary>
        /// Always returns true. With a null record, only ScanModelUnit changes, and it is reset to
        /// "0".
        /// </summary>
        public bool SetParams(NovelWholeBodyScanStopCriteria stopCriteria)
        {
            ScanModelUnit = "0";
            if (stopCriteria != null)
            {
                // Other mode values leave both flags as they were.
                switch (stopCriteria.eScanMode)
                {
                    case NovelWholeBodyScanStopCriteria.WholeBodyScanMode.Continuation:
                        IsContinuation = true;
                        IsStep = false;
                        break;
                    case NovelWholeBodyScanStopCriteria.WholeBodyScanMode.Step:
                        IsStep = true;
                        IsContinuation = false;
                        break;
                }

                AcqStartPosition = stopCriteria.dStartScanWB.ToString();
                AcqEndPosition = stopCriteria.dStopScanWB.ToString();
                LastOverlappingRange = stopCriteria.dLastOverlap;
                // Taken from the stored text, after the setters' clamps, so a start of 10 and an
                // end of 150 give 140.
                Scanlength = Math.Abs(Convert.ToDouble(AcqStartPosition) - Convert.ToDouble(AcqEndPosition));
                ScanModelUnit = stopCriteria.ndateUnit.ToString();
                // Integer division truncates. With unit "0", 5500 gives 5; with another unit, 90
                // 000 gives 1. Only whole-unit values round-trip with GetParams.
                PerStepTime = ScanModelUnit.Equals("0") ? stopCriteria.nScanTimeStepWB / 1000 : stopCriteria.nScanTimeStepWB / 60 / 1000;
                ScanSpeed = stopCriteria.nTableScanSpeedWB;
            }
            return true;
        }

        /// <summary>
        /// Keeps the selected orientation across the reload and restores it at the end.
        /// </summary>
        private void UpdateOrientationsDataSource(int positonID, NovelScanLocationParam.GantryDetectorMode detectorMode)
        {
            string temp = PatientOrientationType;
            NovelSPECTAcqConfigItem[] orientations =
            NovelSPECTAcqConfig.Instance.GetPatientOrientations((NovelScanLocationParam.NovelPatientPositionType)positonID,detectorMode);
            // A null lookup result leaves the current list unchanged.
            if (orientations != null)
            {
                if (PatientOrientationsDataSource != null)
                {
                    // On the first call this property is still null, so nothing is cleared.
                    // Afterwards it refers to the same collection as the private one filled below,
                    // so clearing it empties that one.
                    PatientOrientationsDataSource.Clear();
                }

                foreach (var orientation in orientations)
                {
                    patientOrientationsDataSource.Add(orientation);
                    // Reassigned on every item, so a notification is raised per orientation. An
                    // empty array clears the list without raising one.
                    PatientOrientationsDataSource = patientOrientationsDataSource;
                }
            }

            PatientOrientationType = temp;
        }

        public void OnScanExtenderChanged(Action action)
        {
            ScanOnExtender = action;
        }
        /// <summary>
        /// GetTableRange receives the current bounds by ref. They are copied back only when it
        /// returns true, and the callback runs either way.
        /// </summary>
        private void ScanOnExtenderChanged()
        {
            double minPosition = ScanPositionMin;
            double maxPosition = ScanPositionMax;
            if (SPECTAcqParamFun.GetTableRange(IsScanOnExtenderEnable, ref minPosition, ref maxPosition))
            {
                ScanPositionMin = minPosition;
                ScanPositionMax = maxPosition;
            }

            ScanOnExtender?.Invoke();
        }

        /// <summary>
        /// Checks the given start against the stored end. The start itself is not stored here, and
        /// on success only the bed count, last overlap, direction and length change.
        /// </summary>
        public void OnScanStartPositionChanged(double startPosition)
        {
            double dStartPos = startPosition;
            double dEndPos = Convert.ToDouble(AcqEndPosition);
            string strErroInfo = "";

            // On failure nothing is changed; the message shows the text that SPECTAcqParamFun put
            // in strErroInfo.
            if (!CalTableFovNumber(dStartPos, dEndPos, ref strErroInfo))
            {
                MessageBox.Show("起始与终止位置不合理：" + strErroInfo, " 设置参数 ");
            }
        }

        /// <summary>
        /// Mirrors OnScanStartPositionChanged, checking the given end against the stored start.
        /// </summary>
        public void OnScanEndPositionChanged(double endPosition)
        {
            double dStartPos = Convert.ToDouble(AcqStartPosition);
            double dEndPos = endPosition;
            string strErroInfo = "";

            if (!CalTableFovNumber(dStartPos, dEndPos, ref strErroInfo))
            {
                MessageBox.Show("起始与终止位置不合理：" + strErroInfo, " 设置参数 ");
            }
        }

        /// <summary>
        /// Run by DScanningTerminationPositionChanged, it checks the stored start and end as they
        /// are.
        /// </summary>
        private void ScanningTerminationPositionChanged()
        {
            double dStartPos = Convert.ToDouble(AcqStartPosition);
            double dEndPos = Convert.ToDouble(AcqEndPosition);
            string strErroInfo = "";

            if (!CalTableFovNumber(dStartPos, dEndPos, ref strErroInfo))
            {
                MessageBox.Show("起始与终止位置不合理：" + strErroInfo, " 设置参数 ");
            }
        }

        /// <summary>
        /// Places nFoV beds from the stored start in the given direction. SPECTAcqParamFun may
        /// adjust start, end and last overlap by ref.
        /// </summary>
        public bool CalTablePOS(int nFoV, int scanDirection, ref string strErr)
        {
            double dStartPos = Convert.ToDouble(AcqStartPosition);
            double dEndPos = Convert.ToDouble(AcqEndPosition);
            double dOverlap = LastOverlappingRange;
            bool bRet = SPECTAcqParamFun.CalTablePOS(nFoV, scanDirection, ref dStartPos, ref dEndPos, ref dOverlap, ref strErr);


            // Only on success are the results written back. Start and end go through their
            // setters' clamps, and BedNumber is raised to at least 1.
            if (bRet)
            {
                AcqStartPosition = dStartPos.ToString();
                AcqEndPosition = dEndPos.ToString();
                LastOverlappingRange = dOverlap;
                BedNumber = nFoV;
                Scanlength = Math.Abs(dStartPos - dEndPos);
                ScanDirection = scanDirection;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works the other way round from CalTablePOS: from a start and end it derives the bed
        /// count, last overlap and direction, starting from the current values.
        /// </summary>
        public bool CalTableFovNumber(double dTableForm, double dTableTo, ref string strErr)
        {
            int m_NumFOV = BedNumber;
            double dLastOverlap = LastOverlappingRange;

            int m_nDataDirc = ScanDirection;

            bool bRet = SPECTAcqParamFun.CalTableFovNumber(dTableForm, dTableTo, ref m_NumFOV, ref dLastOverlap, ref m_nDataDirc, ref strErr);

            // On failure the model keeps its previous values, and the caller reports strErr.
            if (bRet)
            {
                LastOverlappingRange = dLastOverlap;
                BedNumber = m_NumFOV;
                ScanDirection = m_nDataDirc;
                Scanlength = Math.Abs(dTableForm - dTableTo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the start inside the table for the current beds, direction and extender, then
        /// places the beds from it, so start, end, beds, overlap and length agree.
        /// </summary>
        public void CalcTablePosition()
        {
            string strErroInfo = "";
            // Must run first, because CalTablePOS reads the corrected AcqStartPosition.
            ValidateStartPosition(AcqStartPosition);
            if (!CalTablePOS(BedNumber, ScanDirection, ref strErroInfo))
            {
                MessageBox.Show("起始与终止位置不合理：" + strErroInfo, " 设置参数 ");
            }
        }

        /// <summary>
        /// 扫描起点计算
        /// </summary>
        /// <param name="positon"></param>
        private void ValidateStartPosition(string positon)
        {
            // Any '-' in the text is removed and a single one is put in front, so "-12" stays
            // "-12".
            if (positon.Contains("-"))
            {
                AcqStartPosition = "-" + AcqStartPosition.Replace("-", " ").Trim();
            }
            double position = Convert.ToDouble(AcqStartPosition);
            // The table range is 0 to 200 in cm, in the same units as DetectorWith.
            double dMin = 0.0;
            double dMax = 200.0;

            if (IsScanOnExtenderEnable)
            {
                // For example, an offset of 5 and a width of 40 give -45. The final assignment
                // still passes through the AcqStartPosition setter, which stores no value below
                // -25.
                dMin = -(SPECTBedMoveOffset + DetectorWith);//延长扫描位置
            }

            // This is the length covered by all beds. For example, 3 beds of 40 with an overlap of
            // 2 cover 3 × 40 − 2 × 2 = 116.
            double dNappingWidth = Convert.ToDouble(BedNumber) * DetectorWith - (Convert.ToDouble(BedNumber) - 1) * OverlappingRange;

            // Direction 0 keeps the start between dMin and 200 − 116 = 84. Any other direction
            // keeps it between dMin + 116 and 200. If the bounds cross, the Min applied last wins.
            if (ScanDirection == 0)
            {
                position = Math.Max(position, dMin);
                position = Math.Min(position, dMax - dNappingWidth);
            }
            else
            {
                position = Math.Max(position, dMin + dNappingWidth);
                position = Math.Min(position, dMax);
            }

            //单位cm        与MIN/MAX 设计重复
            AcqStartPosition = position.ToString();
        }

        /// <summary>
        /// Ignores notifications from other parameter controls.
        /// </summary>
        public void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
        }
        #endregion

        public Visibility WholeAcqVisibiity
        {
            set
            {
                wholeAcqVisibiity = value;
                OnPropertyChanged("WholeAcqVisibiity");
            }

            get => wholeAcqVisibiity;
        }
        /// <summary>
        /// Holds the unit number as text: "0" or another value, as used by both stop-criteria
        /// methods.
        /// </summary>
        public string ScanModelUnit
        {
            set
            {
                scanModelUnit = value;
                OnPropertyChanged("ScanModelUnit");
            }

            get => scanModelUnit;
        }

        #region INovelSPECTScanParamControl

        /// <summary>
        /// Stored for the interface, and not read by any code here.
        /// </summary>
        public INovelSPECTScanParamControlEventHandle ParamControlEventHandle { get; set; }

        [NumberRule(-25, 200, "")]
        public string AcqStartPosition
        {
            get => acqStartPosition;
            set
            {
                acqStartPosition = value;
                // The setter parses with double.Parse, which throws on null or non-numeric text.
                // It clamps to -25..200, so "250" is stored as "200", and in-range text is kept
                // exactly as typed.
                if (double.Parse(acqStartPosition) > 200)
                {
                    acqStartPosition = "200";
                }

                if (double.Parse(acqStartPosition) < -25)
                {
                    acqStartPosition = "-25";
                }

                OnPropertyChanged("AcqStartPosition");
            }
        }

        /// <summary>
        /// The end uses the same clamping, with a range of -25 to 400.
        /// </summary>
        [NumberRule(-25, 400, "")]
        public string AcqEndPosition
        {
            get => acqEndPosition;
            set
            {
                acqEndPosition = value;
                if (double.Parse((acqEndPosition)) > 400)
                {
                    acqEndPosition = "400";
                }

                if (double.Parse((acqEndPosition)) < -25)
                {
                    acqEndPosition = "-25";
                }

                OnPropertyChanged("AcqEndPosition");
            }
        }

        /// <summary>
        /// The setter stores any value as given. The 0..100 range exists only in the attribute.
        /// </summary>
        [NumberRule(0, 100, "")]
        public int ScanSpeed
        {
            get => scanSpeed;
            set
            {
                scanSpeed = value;
                OnPropertyChanged("ScanSpeed");
            }
        }

        /// <summary>
        /// This is a whole count in the unit chosen by ScanModelUnit; GetParams converts it to
        /// milliseconds.
        /// </summary>
        public int PerStepTime
        {
            get => perStepTime;
            set
            {
                perStepTime = value;
                OnPropertyChanged("PerStepTime");
            }
        }

        public bool IsContinuation
        {
            get => isContinuation;
            set
            {
                isContinuation = value;
                OnPropertyChanged("IsContinuation");
            }
        }

        public bool IsStep
        {
            get => isStep;
            set
            {
                isStep = value;
                OnPropertyChanged("IsStep");
            }
        }

        /// <summary>
        /// The interface's name and ID are always null for this model.
        /// </summary>
        public string ParamControlName => null;

        public string ParamControlID => null;

        /// <summary>
        /// Replacing the collection raises no change notification.
        /// </summary>
        public ObservableCollection<NovelSPECTAcqConfigItem> AcqScanDirectionDataSource
        {
            get => acqScanDirectionDataSource;
            set
            {
                acqScanDirectionDataSource = value;
            }
        }



        /// <summary>
        /// Returns null for every name.
        /// </summary>
        public object GetParamValue(string paramName)
        {
            return null;
        }



        #endregion
    }


}
