/*
 * Edits whole-body scan stop conditions through bindable properties that notify on every set, even
 * when the value is unchanged. Start and end positions are strings for text entry, and two flags
 * choose continuous or stepped scanning. GetParams parses the text and scales the step time to
 * milliseconds into a VelroRaScanStopCriteria. SetParams reverses this, so both methods must apply
 * the same unit rule.
 */
using TelnoVikAcqDefine;
using LanbeFen.MainParamCtrls.Utils.SeldaVia;
using System.Windows;

namespace LanbeFen.MainParamCtrls.Models
{
    /// <summary>
    /// Binding model for the whole-body stop conditions. Positions are kept as text for the input
    /// fields, and GetParams and SetParams convert them to and from VelroRaScanStopCriteria.
    /// </summary>
    public class AcqStopConditionWholeModel : ViewModels.BaseViewModel
    {
        #region Fields
        private string acqStartPosition = "0";
        private string acqEndPosition = "0";
        private int scanSpeed = 0;
        private int perStepTime = 0;
        /// <summary>
        /// Continuous mode is the default; SetParams keeps the two flags opposite, but GetParams
        /// reads only IsContinuation.
        /// </summary>
        private bool isContinuation = true;
        private bool isStep = false;
        #endregion

        #region Properties
        private Visibility wholeAcqVisibiity;

        public Visibility WholeAcqVisibiity
        {
            get { return wholeAcqVisibiity; }
            set
            {
                wholeAcqVisibiity = value;
                OnPropertyChanged("WholeAcqVisibiity");
            }
        }
        private string scanModelUnit;

        public string ScanModelUnit
        {
            get { return scanModelUnit; }
            set
            {
                scanModelUnit = value;
                OnPropertyChanged("ScanModelUnit");
            }
        }

        /// <summary>
        /// The declared range is -25 to 200 for the start and -25 to 400 for the end position
        /// below; the value stays text until GetParams parses it.
        /// </summary>
        [NumberRule(-25, 200, "")]
        public string AcqStartPosition
        {
            get { return acqStartPosition; }
            set
            {
                acqStartPosition = value;
                OnPropertyChanged("AcqStartPosition");
            }
        }

        [NumberRule(-25, 400, "")]
        public string AcqEndPosition
        {
            get { return acqEndPosition; }
            set
            {
                acqEndPosition = value;
                OnPropertyChanged("AcqEndPosition");
            }
        }

        [NumberRule(0, 100, "")]
        public int ScanSpeed
        {
            get { return scanSpeed; }
            set
            {
                scanSpeed = value;
                OnPropertyChanged("ScanSpeed");
            }
        }

        public int PerStepTime
        {
            get { return perStepTime; }
            set
            {
                perStepTime = value;
                OnPropertyChanged("PerStepTime");
            }
        }

        public bool IsContinuation
        {
            get { return isContinuation; }
            set
            {
                isContinuation = value;
                OnPropertyChanged("IsContinuation");
            }
        }

        public bool IsStep
        {
            get { return isStep; }
            set
            {
                isStep = value;
                OnPropertyChanged("IsStep");
            }
        }
        #endregion


        public bool GetParams(ref VelroRaScanStopCriteria stopCriteria)
        {
            if (IsContinuation)
            {
                stopCriteria.eScanMode = VelroRaScanStopCriteria.WholeBodyScanMode.WholeBodyScanMode_Conti;
            }
            else
            {
                stopCriteria.eScanMode = VelroRaScanStopCriteria.WholeBodyScanMode.WholeBodyScanMode_Beat;
            }

            // Convert.ToInt32 needs whole-number text here; "12.5" or "abc" throws
            // FormatException, and GetParams does not catch it.
            stopCriteria.dStartScanWB = System.Convert.ToInt32(AcqStartPosition);
            stopCriteria.dStopScanWB = System.Convert.ToInt32(AcqEndPosition);
            stopCriteria.ndateUnit = System.Convert.ToInt32(ScanModelUnit);
            // Unit "0" means seconds and any other code means minutes: PerStepTime 5 with unit "0"
            // gives 5 * 1000 = 5000 ms, and with unit "1" gives 5 * 60 * 1000 = 300000 ms.
            stopCriteria.nScanTimeStepWB = (ScanModelUnit.Equals("0") ? System.Convert.ToInt32(PerStepTime) * 1000 : System.Convert.ToInt32(PerStepTime * 60) * 1000); //单位秒转换为单位毫秒
            stopCriteria.nTableScanSpeedWB = ScanSpeed;

            return true;
        }

        public bool SetParams(VelroRaScanStopCriteria stopCriteria)
        {
            // Reset to seconds first, so a null criteria leaves the unit at "0" while the other
            // fields keep their current values.
            ScanModelUnit = "0";
            if (stopCriteria != null)
            {
                // A mode other than the two handled here leaves both flags as they were.
                switch (stopCriteria.eScanMode)
                {
                    case VelroRaScanStopCriteria.WholeBodyScanMode.WholeBodyScanMode_Conti:
                        IsContinuation = true;
                        IsStep = false;
                        break;
                    case VelroRaScanStopCriteria.WholeBodyScanMode.WholeBodyScanMode_Beat:
                        IsStep = true;
                        IsContinuation = false;
                        break;
                }
                AcqStartPosition = stopCriteria.dStartScanWB.ToString();
                AcqEndPosition = stopCriteria.dStopScanWB.ToString();
                ScanModelUnit = stopCriteria.ndateUnit.ToString();
                // Integer division reverses the scaling and drops remainders: 300000 ms with unit
                // "1" gives 300000 / 60 / 1000 = 5, and 5500 ms with unit "0" gives 5, not 5.5.
                PerStepTime = (ScanModelUnit.Equals("0") ? stopCriteria.nScanTimeStepWB / 1000 : stopCriteria.nScanTimeStepWB / 60 / 1000);
                ScanSpeed = stopCriteria.nTableScanSpeedWB;
            }
            // Returns true even when stopCriteria is null.
            return true;
        }
    }
}
