// Stand-in for the acquisition settings of the maker's NovelSPECTAcqDefine library, which no
// package registry serves. Every answer comes from the settings file SPECTAcqConfig.xml beside the
// program: one group element for each list, one child element for each entry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NovelSPECTAcqDefine
{
    public class NovelSPECTAcqConfig
    {
        private static NovelSPECTAcqConfig instance;
        private XElement root;

        private NovelSPECTAcqConfig()
        {
            Load();
        }

        public static NovelSPECTAcqConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NovelSPECTAcqConfig();
                }
                return instance;
            }
        }

        private void Load()
        {
            root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "SPECTAcqConfig.xml")).Root;
        }

        private IEnumerable<XElement> Entries(string group)
        {
            return root.Element(group)?.Elements() ?? Enumerable.Empty<XElement>();
        }

        /// <summary>
        /// True when the comma-separated attribute names the value.
        /// </summary>
        private static bool Lists(XElement entry, string attributeName, object value)
        {
            return ((string)entry.Attribute(attributeName) ?? "").Split(',').Contains(value.ToString());
        }

        private static NovelSPECTAcqConfigItem Item(XElement entry)
        {
            return new NovelSPECTAcqConfigItem() { Name = (string)entry.Attribute("Name"), ID = (int)entry.Attribute("ID") };
        }

        private NovelSPECTAcqConfigItem[] Items(string group)
        {
            return Entries(group).Select(Item).ToArray();
        }

        public NovelSPECTAcqConfigItem[] GetPatientPositions(NovelScanType scanType, NovelScanLocationParam.GantryDetectorMode detectorMode)
        {
            return Entries("PatientPositions").Where(e => Lists(e, "ScanTypes", scanType) && Lists(e, "DetectorModes", detectorMode)).Select(Item).ToArray();
        }

        public NovelSPECTAcqConfigItem[] GetPatientOrientations(NovelScanLocationParam.NovelPatientPositionType positionType, NovelScanLocationParam.GantryDetectorMode detectorMode)
        {
            return Entries("PatientOrientations").Where(e => Lists(e, "Positions", positionType) && Lists(e, "DetectorModes", detectorMode)).Select(Item).ToArray();
        }

        public NovelSPECTAcqConfigItem[] GetEnergySessions()
        {
            return Items("EnergySessions");
        }

        /// <summary>
        /// Null when no session has that name.
        /// </summary>
        public EnergySession GetEnergySession(string name)
        {
            XElement entry = Entries("EnergySessions").FirstOrDefault(e => (string)e.Attribute("Name") == name);
            if (entry == null)
            {
                return null;
            }
            EnergySession session = new EnergySession();
            foreach (XElement set in entry.Elements("EnergySet"))
            {
                session.vecEnergySets.Add(new EnergySet() { dPeak = (double)set.Attribute("Peak"), dWindow = (double)set.Attribute("Window") });
            }
            return session;
        }

        /// <summary>
        /// With bReload the settings file is read again first.
        /// </summary>
        public NM_CollimatorParam[] GetAllCollimators(bool bReload)
        {
            if (bReload)
            {
                Load();
            }
            return Entries("Collimators").Select(e => new NM_CollimatorParam() { strCollName = (string)e.Attribute("Name"), shCollID = (short)(int)e.Attribute("ID") }).ToArray();
        }

        public NovelSPECTAcqConfigItem[] GetWHOLEBODY_DetectorModes()
        {
            return Items("WholeBodyDetectorModes");
        }

        public NovelSPECTAcqConfigItem[] GetScanDirection()
        {
            return Items("ScanDirections");
        }

        public NovelSPECTAcqConfigItem[] GetAllOrgans()
        {
            return Items("Organs");
        }

        public NovelSPECTAcqConfigItem[] GetAllOperaters()
        {
            return Items("Operators");
        }
    }
}
