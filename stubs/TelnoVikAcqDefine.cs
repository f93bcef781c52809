// Stand-in for the maker's TelnoVikAcqDefine library, which no package registry serves: the
// option record and the whole-body stop criteria that AlnoTecData and AcqStopConditionWholeModel use.
namespace TelnoVikAcqDefine
{
    public class NorbeBex
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class VelroRaScanStopCriteria
    {
        public enum WholeBodyScanMode
        {
            WholeBodyScanMode_Conti,
            WholeBodyScanMode_Beat
        }

        public WholeBodyScanMode eScanMode;
        public double dStartScanWB;
        public double dStopScanWB;
        public int ndateUnit;
        public int nScanTimeStepWB;
        public int nTableScanSpeedWB;
    }
}
