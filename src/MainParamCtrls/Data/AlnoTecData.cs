/*
 * Supplies fixed option lists for acquisition parameter pickers, each item pairing a display Name
 * with a Value code kept as text. A static constructor runs Init once, before any of the lists is
 * first used, so callers get filled lists without calling anything. The lists are static with
 * public setters, so the whole program shares them. A change to one list, or its replacement, is
 * seen by every later reader.
 */
using TelnoVikAcqDefine;
using System.Collections.Generic;

namespace LanbeFen.MainParamCtrls.Data
{
    public class AlnoTecData
    {
        static AlnoTecData()
        {
            Init();
        }

        private static void Init()
        {
            // List order is display order, not code order: milliseconds comes first with code "2",
            // then seconds "0", minutes "1" and hours "3". AcqStopConditionWholeModel treats unit
            // "0" as seconds and any other code as minutes when it scales step times.
            DateUnit = new List<NorbeBex>()
            {
                new NorbeBex() { Name = "毫秒", Value = "2" },
                new NorbeBex() {Name="秒", Value="0"},
                new NorbeBex() {Name="分", Value="1"},
                new NorbeBex() {Name="小时", Value="3"}
            };

            // Each Value is the degree number from its Name without the degree sign, so it parses
            // as a whole number. TotalAngles runs from 0 up to 540, while Angles below also covers
            // negative angles down to -270.
            TotalAngles = new List<NorbeBex>()
            {
                new NorbeBex() { Name = "0°", Value = "0"},
                new NorbeBex() { Name = "45°", Value = "45" },
                new NorbeBex() { Name = "90°", Value = "90" },
                new NorbeBex() { Name = "180°", Value = "180" },
                new NorbeBex() { Name = "270°", Value = "270" },
                new NorbeBex() { Name = "360°", Value = "360" },
                new NorbeBex() { Name = "540°", Value = "540" }
            };

            Angles = new List<NorbeBex>()
            {
                new NorbeBex() { Name = "0°", Value = "0"},
                new NorbeBex() { Name = "45°", Value = "45" },
                new NorbeBex() { Name = "90°", Value = "90" },
                new NorbeBex() { Name = "135°", Value = "135" },
                new NorbeBex() { Name = "180°", Value = "180" },
                new NorbeBex() { Name = "225°", Value = "225" },
                new NorbeBex() { Name = "270°", Value = "270" },
                new NorbeBex() { Name = "-45°", Value = "-45" },
                new NorbeBex() { Name = "-90°", Value = "-90" },
                new NorbeBex() { Name = "-135°", Value = "-135" },
                new NorbeBex() { Name = "-180°", Value = "-180" },
                new NorbeBex() { Name = "-225°", Value = "-225" },
                new NorbeBex() { Name = "-270°", Value = "-270" },
            };

            FrameAngle = new List<NorbeBex>()
            {
                new NorbeBex() { Name = "1°", Value = "1"},
                new NorbeBex() { Name = "2°", Value = "2" },
                new NorbeBex() { Name = "3°", Value = "3" },
                new NorbeBex() { Name = "4°", Value = "4" },
                new NorbeBex() { Name = "5°", Value = "5" },
                new NorbeBex() { Name = "6°", Value = "6" },
                new NorbeBex() { Name = "10°", Value = "10" }
            };

            RotationUnit = new List<NorbeBex>()
            {
                new NorbeBex(){Name="秒/转",Value="0"},
                new NorbeBex(){Name="分/转",Value="1"}
            };

            // These entries, like NavelMatrix and EnergyPresets, set only Name, so Value keeps
            // NorbeBex's default and only Name tells the items apart.
            DosageUnit = new List<NorbeBex>()
            {
                new NorbeBex(){Name="Tc99m sc 120"},
                new NorbeBex(){Name="Tc99m sc 140"}
            };

            // Codes do not follow list order: the any-detector option carries "3" and the
            // both-detectors option "2".
            DetectorInfos = new List<NorbeBex>()
            {
                new NorbeBex(){Name="探头一",Value="0"},
                new NorbeBex(){Name="探头二",Value="1"},
                new NorbeBex(){Name="任意探头",Value="3"},
                new NorbeBex(){Name="两个探头",Value="2"}
            };

            NavelMatrix = new List<NorbeBex>()
            {
                new NorbeBex(){Name="256*512"},
                new NorbeBex(){Name="256*1024"},
                new NorbeBex(){Name="512*1024"}
            };

            EnergyPresets = new List<NorbeBex>()
            {
                new NorbeBex(){Name="Tc99m SC [140 and 120]"}
            };

            // Position, orientation and rotation-direction codes count up from "0" in list order,
            // so an item's index equals its numeric Value.
            PatientPositionType = new List<NorbeBex>()
            {
                new NorbeBex(){Name = "仰卧",Value="0"},
                new NorbeBex(){Name = "俯卧",Value="1"},
                new NorbeBex(){Name = "左侧卧",Value="2"},
                new NorbeBex(){Name = "右侧卧",Value="3"},
                new NorbeBex(){Name = "站立",Value="4"}
            };

            PatientOrientationType = new List<NorbeBex>()
            {
                new NorbeBex(){Name = "头先进",Value="0"},
                new NorbeBex(){Name = "脚先进",Value="1"},
                new NorbeBex(){Name = "向内",Value="2"},
                new NorbeBex(){Name = "向外",Value="3"},
                new NorbeBex(){Name = "向左",Value="4"},
                new NorbeBex(){Name = "向右",Value="5"}
            };

            RotationOrientationType = new List<NorbeBex>()
            {
                new NorbeBex(){Name="顺时针",Value="0"},
                new NorbeBex(){Name="逆时针",Value="1"}
            };
        }
        #region Properties
        public static List<NorbeBex> DateUnit { get; set; }

        public static List<NorbeBex> Angles { get; set; }

        public static List<NorbeBex> TotalAngles { get; set; }

        public static List<NorbeBex> FrameAngle { get; set; }

        public static List<NorbeBex> RotationUnit { get; set; }

        public static List<NorbeBex> DosageUnit { get; set; }

        public static List<NorbeBex> DetectorInfos { get; set; }

        public static List<NorbeBex> NavelMatrix { get; set; }

        public static List<NorbeBex> EnergyPresets { get; set; }

        public static List<NorbeBex> PatientPositionType { get; set; }

        public static List<NorbeBex> PatientOrientationType { get; set; }

        public static List<NorbeBex> RotationOrientationType { get; set; }
        #endregion
    }
}
