// Stand-in for the scan parameter records of the maker's NovelSPECTAcqDefine library, which no
// package registry serves. Only the types and members that the panels use are here; the records
// are plain classes with public fields, so that they pass by ref and serialize to XML.
using System.Collections.Generic;

namespace NovelSPECTAcqDefine
{
    public enum NovelScanType
    {
        Whole,
        WholeBody,
        NovelScanTypeWhole,
        AcqType_WendLesAcq
    }

    public class NovelValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class NovelSPECTAcqConfigItem
    {
        public string Name { get; set; }
        public int ID { get; set; }
    }

    public class NM_CollimatorParam
    {
        public string strCollName;
        public short shCollID;
    }

    public class EnergySet
    {
        public double dPeak;
        public double dWindow;
    }

    public class EnergySession
    {
        public List<EnergySet> vecEnergySets = new List<EnergySet>();
    }

    public class NovelScanLocationParam
    {
        public enum GantryDetectorMode
        {
            NoDecideYet,
            Opposed180,
            Perpendicular90
        }

        public enum NovelPatientPositionType
        {
            Supine,
            Prone,
            DecubitusLeft,
            DecubitusRight,
            Standing
        }

        public enum NovelPatientOrientationType
        {
            HeadFirst,
            FeetFirst,
            Inward,
            Outward,
            Leftward,
            Rightward
        }

        public enum ScanDirection
        {
            In,
            Out
        }

        public double dStartingAngle;
        public double nTableTraverse;
        public bool bScanOnExtender;
        public bool bBodyContour;
        public GantryDetectorMode eDetectorMode;
        public NovelPatientPositionType ePatientPosType;
        public NovelPatientOrientationType ePatientOrienType;
        public bool bDefaultAcqTableHeight;
        public double nDefaultTableHeight;
        public double nDefinitionTableHeight;
        public double nTableHeight;
    }

    public class NovelDetectorImaging
    {
        public enum NovelDetectorIndex
        {
            S0ORHD,
            S1ORHF
        }

        public class NovelSingleDetectorInfo
        {
            public NovelDetectorIndex eDetectorIndex;
            public bool bDetectorUsed;
            public string strDetViewID;
        }

        public int nDetectorNumber;
        public List<NovelSingleDetectorInfo> vecSingleDetectorInfo = new List<NovelSingleDetectorInfo>();
        public int nMatrixX;
        public int nMatrixY;
        public float dZoom;
        public double dPanX;
        public double dPanY;
        public string strEnergySession;
        public string strCollName;
        public int nCollID;
        public bool bUseFloodCorr;
        public bool bUseEnergyCorr;
        public bool bUseLinearCorr;
        public bool bUseDecayCorr;
        public bool bUseCorCorr;
        public bool bUseDeadTimeCorr;
        public int nNumberOfFOV_WB;
        public NovelScanLocationParam.ScanDirection strScanDirection;
    }

    public class NovelWholeBodyScanStopCriteria
    {
        public enum WholeBodyScanMode
        {
            Continuation,
            Step
        }

        public WholeBodyScanMode eScanMode;
        public double dStartScanWB;
        public double dStopScanWB;
        public int ndateUnit;
        public int nScanTimeStepWB;
        public int nTableScanSpeedWB;
        public int nNumberOfFOV_WB;
        public int nOverlapPixels4FOVs;
        public double dOverlap;
        public double dLastOverlap;
    }

    public class NovelGeneralScanParam
    {
        public bool bAutoProceed;
        public bool bAutoOpenDetectors;
        public bool bAutoUpload;
        public bool bListModeAcqSyn;
        public string strBodyPart;
        public string strOperatorName;
        public string strOtherInformation;
    }

    public class NovelWholeBodyScanParam
    {
        public NovelScanLocationParam locationScanParam = new NovelScanLocationParam();
        public NovelDetectorImaging detectorImageParam = new NovelDetectorImaging();
        public NovelGeneralScanParam genenralScanParam = new NovelGeneralScanParam();
        public NovelWholeBodyScanStopCriteria wbStopCriteria = new NovelWholeBodyScanStopCriteria();
    }
}
