/*
 * Holds gated image acquisition settings as bindable properties for the UI. Each setter stores a
 * new value and raises PropertyChanged only when the value differs from the current one. The name
 * passed with the event is a string that must match the property name for bindings to refresh. A
 * shared instance is reachable through GetInstance, and GetEnumDesc turns enum values into display
 * text taken from their Description attributes.
 */
namespace LanbeFen.GatingParamCtrls.ViewModel
{
    using TelnoVikAcqDefine;
    using System;
    /// <summary>
    /// 门控图像视图模型
    /// </summary>
    public class WelneVikViewModule : ViewModuleBase
    {
        private static WelneVikViewModule _instance = null;

        /// <summary>
        /// Creates an instance on the first call and returns the stored one afterwards; because the
        /// constructor is public and also writes _instance, a later new WelneVikViewModule()
        /// replaces what this returns.
        /// </summary>
        public static WelneVikViewModule GetInstance()
        {
            if (_instance == null)
            {
                _instance = new WelneVikViewModule();
            }
            return _instance;
        }
        private double _nImagesPerCycle;
        /// <summary>
        /// 循环帧数
        /// </summary>
        public double nImagesPerCycle
        {
            get { return _nImagesPerCycle; }
            set
            {
                // Equal values are skipped, so setting the same number again raises no
                // notification; for this double the check is exact equality.
                if (_nImagesPerCycle != value)
                {
                    _nImagesPerCycle = value;
                    this.RaisePropertyChanged("nImagesPerCycle");
                }
            }
        }

        private int _nMsPerImage;
        /// <summary>
        /// 每帧ms数
        /// </summary>
        public int nMsPerImage
        {
            get { return _nMsPerImage; }
            set
            {
                if (_nMsPerImage != value)
                {
                    _nMsPerImage = value;
                    this.RaisePropertyChanged("nMsPerImage");
                }
            }
        }
        private int _AvgHrNum;
        public int AvgHrNum
        {
            get { return _AvgHrNum; }
            set
            {
                if (_AvgHrNum != value)
                {
                    _AvgHrNum = value;
                    this.RaisePropertyChanged("AvgHrNum");
                }
            }
        }

        private int _ErrorRange;
        /// <summary>
        /// 最大误差
        /// </summary>
        public int ErrorRange
        {
            get { return _ErrorRange; }
            set
            {
                if (_ErrorRange != value)
                {
                    _ErrorRange = value;
                    this.RaisePropertyChanged("ErrorRange");
                }
            }
        }
        private int _PeakTrack;
        /// <summary>
        /// 峰值跟踪-是否补偿
        /// </summary>
        public int PeakTrack
        {
            get { return _PeakTrack; }
            set
            {
                if (_PeakTrack != value)
                {
                    _PeakTrack = value;
                    this.RaisePropertyChanged("PeakTrack");
                }
            }
        }
        private int _HeartRate;
        /// <summary>
        /// 同步类型
        /// 心率群
        /// </summary>
        public int HeartRate
        {
            get { return _HeartRate; }
            set
            {
                if (_HeartRate != value)
                {
                    _HeartRate = value;
                    this.RaisePropertyChanged("HeartRate");
                }
            }
        }
        private int _PVCDelete;
        /// <summary>
        /// 是否删除PVC
        /// </summary>
        public int PVCDelete
        {
            get { return _PVCDelete; }
            set
            {
                if (_PVCDelete != value)
                {
                    _PVCDelete = value;
                    this.RaisePropertyChanged("PVCDelete");
                }
            }
        }
        private int _PVCValue;
        public int PVCValue
        {
            get { return _PVCValue; }
            set
            {
                if (_PVCValue != value)
                {
                    _PVCValue = value;
                    this.RaisePropertyChanged("PVCValue");
                }
            }
        }

        public void BandeGatedFrameType()
        {

        }

        public void BandeTimeFramtType()
        {

        }
        public WelneVikViewModule()
        {
            BandeTimeFramtType();
            BandeGatedFrameType();
            // Makes the most recently constructed object the one GetInstance returns.
            _instance = this;
        }

        /// <summary>
        /// Looks up the enum field whose name ToString gives and returns the text of its first
        /// DescriptionAttribute, or the name when there is none; e.g. a member Fast marked
        /// [Description("快")] gives "快", and an unmarked Slow gives "Slow". e must be a single
        /// named member, because the lookup needs a field of that name.
        /// </summary>
        public static string GetEnumDesc(Enum e)
        {
            System.Reflection.FieldInfo EnumInfo = e.GetType().GetField(e.ToString());
            System.ComponentModel.DescriptionAttribute[] EnumAttributes = (System.ComponentModel.DescriptionAttribute[])EnumInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (EnumAttributes.Length > 0)
            {
                return EnumAttributes[0].Description;
            }
            else
                return e.ToString();
        }

    }
}
