// Stand-in for the table geometry helpers of the maker's NovelSPECTAcqDefine library, which no
// package registry serves. Positions are in cm: the table runs from 0 to 200, the extender lowers
// the minimum by the bed offset plus one field width, a field is FieldOfViewDimensions Height / 10
// wide, and neighbouring beds overlap by dTableOverLap, the last two by the last overlap.
using System;
using System.Globalization;
using NovelMedicalPlatformConfigNS;

namespace NovelSPECTAcqDefine
{
    public static class SPECTAcqParamFun
    {
        public const double dTableOverLap = 5.0;
        public const double dTableHeightDefault = 100.0;
        private const double dTableMin = 0.0;
        private const double dTableMax = 200.0;

        private static double FieldWidth
        {
            get { return Convert.ToDouble(NovelMedicalPlatformConfig.Instance().GetAttributeValue(@"SystemConfig\ScanConfig\FieldOfViewDimensions", "Height"), CultureInfo.InvariantCulture) / 10; }
        }

        /// <summary>
        /// False, leaving both values, when the platform settings give no field width.
        /// </summary>
        public static bool GetTableRange(bool bScanOnExtender, ref double dMin, ref double dMax)
        {
            double width = FieldWidth;
            if (width <= 0)
            {
                return false;
            }
            dMin = bScanOnExtender ? -(NovelMedicalPlatformConfig.Instance().GetConfigValueDouble(@"SystemConfig\ScanConfig\SPECTBedMoveOffset") / 10 + width) : dTableMin;
            dMax = dTableMax;
            return true;
        }

        /// <summary>
        /// The table's range with the extender, the widest it has; fails with an error text when
        /// there is no field width.
        /// </summary>
        private static bool WholeTableRange(ref double dMin, ref double dMax, ref string strErr)
        {
            if (GetTableRange(true, ref dMin, ref dMax))
            {
                return true;
            }
            strErr = "没有视野宽度";
            return false;
        }

        /// <summary>
        /// The fewest beds that cover the two positions, the overlap of the last two beds that
        /// makes them end on the second position, and the direction: 0 when the second lies above
        /// the first, 1 when below. Positions outside the table, extender included, fail.
        /// </summary>
        public static bool CalTableFovNumber(double dTableFrom, double dTableTo, ref int nFovNumber, ref double dLastOverlap, ref int nDirection, ref string strErr)
        {
            double dMin = 0, dMax = 0;
            if (!WholeTableRange(ref dMin, ref dMax, ref strErr))
            {
                return false;
            }
            if (Math.Min(dTableFrom, dTableTo) < dMin || Math.Max(dTableFrom, dTableTo) > dMax)
            {
                strErr = string.Format("位置须在{0}~{1}cm之间", dMin, dMax);
                return false;
            }
            double width = FieldWidth;
            double length = Math.Abs(dTableTo - dTableFrom);
            nFovNumber = length <= width ? 1 : (int)Math.Ceiling((length - dTableOverLap) / (width - dTableOverLap));
            dLastOverlap = nFovNumber > 1 ? nFovNumber * width - (nFovNumber - 2) * dTableOverLap - length : 0;
            if (dTableTo != dTableFrom)
            {
                nDirection = dTableTo > dTableFrom ? 0 : 1;
            }
            return true;
        }

        /// <summary>
        /// The end for a bed count and a direction (0 upwards from the start, else downwards),
        /// moving the start as little as keeps every bed on the table. Fails when the beds do not
        /// fit on the table at all.
        /// </summary>
        public static bool CalTablePOS(int nFovNumber, int nDirection, ref double dStart, ref double dEnd, ref double dLastOverlap, ref string strErr)
        {
            double dMin = 0, dMax = 0;
            if (!WholeTableRange(ref dMin, ref dMax, ref strErr))
            {
                return false;
            }
            double length = nFovNumber * FieldWidth - (nFovNumber - 1) * dTableOverLap;
            if (nFovNumber < 1 || length > dMax - dMin)
            {
                strErr = string.Format("{0}个床位超出床板范围", nFovNumber);
                return false;
            }
            if (nDirection == 0)
            {
                dStart = Math.Min(Math.Max(dStart, dMin), dMax - length);
                dEnd = dStart + length;
            }
            else
            {
                dStart = Math.Max(Math.Min(dStart, dMax), dMin + length);
                dEnd = dStart - length;
            }
            dLastOverlap = nFovNumber > 1 ? dTableOverLap : 0;
            return true;
        }
    }
}
