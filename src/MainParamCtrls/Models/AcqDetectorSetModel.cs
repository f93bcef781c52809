/*
 * Holds the on/off state and view label of two detectors for binding, and copies them to and from
 * a NovelDetectorImaging record. GetParams rebuilds the record's detector list from scratch,
 * adding one entry per enabled detector, so the count field equals the number of entries.
 * SetParams reads the list back, mapping index S0ORHD to detector 1 and S1ORHF to detector 2.
 * Every setter raises PropertyChanged, so the view refreshes when SetParams loads values.
 */
using NovelSPECTAcqDefine;
using LanbeFen.MainParamCtrls.ViewModels;
using System.Collections.Generic;
using System.Windows;

namespace LanbeFen.MainParamCtrls.Models
{
    public class AcqDetectorSetModel : BaseViewModel
    {

        /// <summary>
        /// Choices offered for each detector's name. The two lists are separate instances so each
        /// can be bound on its own, though they hold the same two names.
        /// </summary>
        public List<NovelValue> Detector1NameList { get; set; }= new List<NovelValue>()
        {
            new NovelValue(){Name ="ANT" },
            new NovelValue(){Name="POST" }
        };
        public List<NovelValue> Detector2NameList { get; set; } = new List<NovelValue>()
        {
            new NovelValue(){Name ="ANT" },
            new NovelValue(){Name="POST" }
        };

        private Visibility detectorVisibility;
        /// <summary>
        /// The name string passed to OnPropertyChanged matches this property's own spelling, so
        /// bindings must use DetectorVisiblity.
        /// </summary>
        public Visibility DetectorVisiblity
        {
            get { return detectorVisibility; }
            set { detectorVisibility = value; OnPropertyChanged("DetectorVisiblity"); }
        }

        private string _detector1Name;
        private string _detector2Name;
        private bool detector1, detector2;

        public bool Detector1
        {
            get
            {
                return detector1;
            }
            set
            {
                detector1 = value;
                OnPropertyChanged("Detector1");
            }
        }

        public bool Detector2
        {
            get { return detector2; }
            set { detector2 = value; OnPropertyChanged("Detector2"); }
        }

        public string Detector1Name
        {
            get { return _detector1Name; }
            set { _detector1Name = value; OnPropertyChanged("Detector1Name"); }
        }

        public string Detector2Name
        {
            get
            {
                return _detector2Name;
            }
            set
            {
                _detector2Name = value;
                OnPropertyChanged("Detector2Name");
            }
        }

        /// <summary>
        /// Resets the count and clears the list first, so repeated calls don't pile up entries;
        /// vecSingleDetectorInfo must already exist because Clear is called on it. Example:
        /// Detector1 false and Detector2 true give nDetectorNumber 1 and a single S1ORHF entry. The
        /// passed record is modified in place and the result is always true.
        /// </summary>
        public bool GetParams(ref NovelDetectorImaging detectorImaging)
        {
            detectorImaging.nDetectorNumber = 0;
            detectorImaging.vecSingleDetectorInfo.Clear();
            if (Detector1)
            {
                detectorImaging.nDetectorNumber++;
                NovelDetectorImaging.NovelSingleDetectorInfo detector1Info = new NovelDetectorImaging.NovelSingleDetectorInfo();
                detector1Info.eDetectorIndex = NovelDetectorImaging.NovelDetectorIndex.S0ORHD;
                // bDetectorUsed is always true here, because the entry is only added when
                // Detector1 is set.
                detector1Info.bDetectorUsed = Detector1;
                detector1Info.strDetViewID = Detector1Name;
                // A null name is stored as an empty string, so an added entry never carries null
                // as its view ID.
                if (detector1Info.strDetViewID == null)
                {
                    detector1Info.strDetViewID = "";
                }

                detectorImaging.vecSingleDetectorInfo.Add(detector1Info);
            }
            if (Detector2)
            {
                detectorImaging.nDetectorNumber++;
                NovelDetectorImaging.NovelSingleDetectorInfo detector2Info = new NovelDetectorImaging.NovelSingleDetectorInfo();
                // Detector 2 maps to S1ORHF; SetParams relies on the same mapping to read it back.
                detector2Info.eDetectorIndex = NovelDetectorImaging.NovelDetectorIndex.S1ORHF;
                detector2Info.bDetectorUsed = Detector2;
                detector2Info.strDetViewID = Detector2Name;
                if (detector2Info.strDetViewID == null)
                {
                    detector2Info.strDetViewID = "";
                }
                detectorImaging.vecSingleDetectorInfo.Add(detector2Info);
            }

            return true;
        }
        /// <summary>
        /// A null or empty detector list leaves the current detector settings untouched. Otherwise
        /// a detector missing from the list is unchecked. Entries with other indexes are ignored.
        /// </summary>
        public bool SetParams(NovelDetectorImaging detectorImaging)
        {
            if (detectorImaging.vecSingleDetectorInfo != null && detectorImaging.vecSingleDetectorInfo.Count > 0)
            {
                // Names of detectors that are absent from the list are not cleared. If the list
                // holds two entries with the same index, the later one wins.
                Detector1 = false;
                Detector2 = false;
                foreach (var item in detectorImaging.vecSingleDetectorInfo)
                {
                    if (item.eDetectorIndex == NovelDetectorImaging.NovelDetectorIndex.S0ORHD)
                    {
                        Detector1 = item.bDetectorUsed;
                        // Unlike GetParams, a null view ID is stored here as it is.
                        Detector1Name = item.strDetViewID;
                    }
                    else if (item.eDetectorIndex == NovelDetectorImaging.NovelDetectorIndex.S1ORHF)
                    {
                        Detector2 = item.bDetectorUsed;
                        Detector2Name = item.strDetViewID;
                    }
                }
            }
            return true;
        }
    }
}
