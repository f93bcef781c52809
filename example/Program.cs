/*
 * Shows a whole-body parameter set in the acquisition panels inside one WPF window and serializes
 * what the panels give back. Main builds the panels and registers three of them with one
 * ParamControlEventHandle. The handle stores itself in each of those panels and relays every
 * reported change to all the other registered panels. Main then pushes the parts of the record
 * from WholeBodyParams into each panel. The button click gathers a fresh record from the same
 * three panels and shows the XML file written for it, while the chart is laid out but neither
 * registered nor given data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using LanbeFen;
using LanbeFen.GatingParamCtrls.BarCharCtrl;
using LanbeFen.MainParamCtrls;
using LanbeFen.MainParamCtrls.Utils;
using LanbeFen.Other;
using NovelSPECTAcqDefine;
using NovelSPECTScanGeneralControl;

namespace LanbeFenExample
{
    /// <summary>
    /// Passes each parameter change of a panel on to every other panel, as the host widget does.
    /// </summary>
    public class ParamControlEventHandle : INovelSPECTScanParamControlEventHandle
    {
        /// <summary>
        /// Registration order is the order in which OnParamChanged relays a change; a panel added
        /// twice is kept twice and answers each change twice.
        /// </summary>
        private readonly List<INovelSPECTScanParamControl> panels = new List<INovelSPECTScanParamControl>();

        public void Add(INovelSPECTScanParamControl panel)
        {
            panels.Add(panel);
            // Without this the panel has no handle to report its own changes through, so the other
            // panels would never hear of them.
            panel.ParamControlEventHandle = this;
        }

        public void OnParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData)
        {
            foreach (INovelSPECTScanParamControl panel in panels)
            {
                // Skipping the source keeps a panel from answering its own change; the test is by
                // reference, so every copy of a source that was added twice is skipped.
                if (panel != sourceParamControl)
                {
                    panel.RespondParamChanged(sourceParamControl, paramName, paramData);
                }
            }
        }
    }

    /// <summary>
    /// Does the host's part: creates the panels in one window, joins them through one handle,
    /// loads a whole-body parameter set into them and reads it back on a button.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF windows and controls must be created and run on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            OtherControl other = new OtherControl(NovelScanType.Whole);
            AcqMainCtrl main = new AcqMainCtrl(NovelScanType.Whole, other);
            ScanAdvanceSettingControl advance = new ScanAdvanceSettingControl(NovelScanType.Whole);
            BarChartControl chart = new BarChartControl() { Width = 300, Height = 200 };

            ParamControlEventHandle handle = new ParamControlEventHandle();
            handle.Add(main);
            handle.Add(other);
            handle.Add(advance);

            NovelWholeBodyScanParam loaded = WholeBodyParams();
            // The main panel takes the whole record, while the other two take only the parts they
            // show.
            main.AcqMain.SetParams(loaded);
            other.SetParams(loaded.locationScanParam, loaded.detectorImageParam);
            advance.SetParams(loaded.genenralScanParam);

            TextBox output = new TextBox() { IsReadOnly = true, Height = 200, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Button read = new Button() { Content = "GetParams" };
            read.Click += (sender, e) =>
            {
                NovelWholeBodyScanParam param = new NovelWholeBodyScanParam();
                // Both main and other fill locationScanParam and detectorImageParam by ref; where
                // they write the same field, the later call by other decides the value.
                main.AcqMain.GetParams(ref param.locationScanParam, ref param.detectorImageParam, ref param.wbStopCriteria);
                other.GetParams(ref param.locationScanParam, ref param.detectorImageParam);
                advance.GetParams(ref param.genenralScanParam);
                // Every click writes to and reads back the same file in the temp folder.
                string path = Path.Combine(Path.GetTempPath(), "LanbeFenExample.xml");
                NovelTools.CreateXml(path, param);
                output.Text = File.ReadAllText(path);
            };

            StackPanel panels = new StackPanel() { Orientation = Orientation.Horizontal };
            panels.Children.Add(main);
            panels.Children.Add(other);
            panels.Children.Add(advance);
            panels.Children.Add(chart);
            StackPanel layout = new StackPanel();
            layout.Children.Add(panels);
            layout.Children.Add(read);
            layout.Children.Add(output);
            // Run blocks until the window is closed, and closing it ends Main.
            new Application().Run(new Window() { Title = "LanbeFen", Content = new ScrollViewer() { Content = layout } });
        }

        private static NovelWholeBodyScanParam WholeBodyParams()
        {
            NovelWholeBodyScanParam param = new NovelWholeBodyScanParam();
            param.locationScanParam.eDetectorMode = NovelScanLocationParam.GantryDetectorMode.Opposed180;
            param.locationScanParam.ePatientPosType = NovelScanLocationParam.NovelPatientPositionType.Supine;
            param.locationScanParam.ePatientOrienType = NovelScanLocationParam.NovelPatientOrientationType.HeadFirst;
            param.locationScanParam.bBodyContour = true;
            param.locationScanParam.bDefaultAcqTableHeight = true;
            param.locationScanParam.nDefaultTableHeight = SPECTAcqParamFun.dTableHeightDefault;
            param.locationScanParam.nDefinitionTableHeight = 90;

            // The variable detectors refers to the same object as param.detectorImageParam, so the
            // lines below fill the returned record.
            NovelDetectorImaging detectors = param.detectorImageParam;
            detectors.vecSingleDetectorInfo.Add(new NovelDetectorImaging.NovelSingleDetectorInfo() { eDetectorIndex = NovelDetectorImaging.NovelDetectorIndex.S0ORHD, bDetectorUsed = true, strDetViewID = "ANT" });
            detectors.vecSingleDetectorInfo.Add(new NovelDetectorImaging.NovelSingleDetectorInfo() { eDetectorIndex = NovelDetectorImaging.NovelDetectorIndex.S1ORHF, bDetectorUsed = true, strDetViewID = "POST" });
            detectors.nMatrixX = 256;
            detectors.nMatrixY = 1024;
            detectors.dZoom = 1;
            detectors.strEnergySession = "Tc99m SC [140 and 120]";
            detectors.strCollName = "LEHR";
            detectors.bUseFloodCorr = true;
            detectors.bUseEnergyCorr = true;
            detectors.bUseLinearCorr = true;
            // The bed count is set on the imaging record only; wbStopCriteria.nNumberOfFOV_WB
            // stays 0.
            detectors.nNumberOfFOV_WB = 5;
            detectors.strScanDirection = NovelScanLocationParam.ScanDirection.In;

            param.genenralScanParam.strBodyPart = "全身";
            param.genenralScanParam.strOperatorName = "操作员1";

            param.wbStopCriteria.eScanMode = NovelWholeBodyScanStopCriteria.WholeBodyScanMode.Continuation;
            param.wbStopCriteria.dStartScanWB = 10;
            param.wbStopCriteria.dStopScanWB = 190;
            param.wbStopCriteria.nTableScanSpeedWB = 15;
            return param;
        }
    }
}
