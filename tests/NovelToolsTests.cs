/*
 * Round-trips a whole-body scan parameter object through NovelTools.CreateXml and ReadXml using a
 * temporary file. It checks that an enum, a list entry, a Chinese-text string and a double all
 * come back unchanged.
 */
using System.IO;
using LanbeFen.MainParamCtrls.Utils;
using NovelSPECTAcqDefine;
using Xunit;

namespace LanbeFen.Tests
{
    public class NovelToolsTests
    {
        [Fact]
        public void CreateXmlThenReadXmlGivesBackTheValues()
        {
            NovelWholeBodyScanParam saved = new NovelWholeBodyScanParam();
            saved.locationScanParam.ePatientPosType = NovelScanLocationParam.NovelPatientPositionType.Prone;
            saved.detectorImageParam.vecSingleDetectorInfo.Add(new NovelDetectorImaging.NovelSingleDetectorInfo() { strDetViewID = "POST" });
            saved.genenralScanParam.strBodyPart = "全身";
            saved.wbStopCriteria.dStopScanWB = 185.5;
            string path = Path.GetTempFileName();

            NovelTools.CreateXml(path, saved);
            // ReadXml takes the target type as an argument, and its result is cast back to that
            // type.
            NovelWholeBodyScanParam read = (NovelWholeBodyScanParam)NovelTools.ReadXml(path, typeof(NovelWholeBodyScanParam));
            // The file is removed before the assertions, so a failing assertion does not leave it
            // in the temp folder.
            File.Delete(path);

            Assert.Equal(NovelScanLocationParam.NovelPatientPositionType.Prone, read.locationScanParam.ePatientPosType);
            Assert.Equal("POST", Assert.Single(read.detectorImageParam.vecSingleDetectorInfo).strDetViewID);
            Assert.Equal("全身", read.genenralScanParam.strBodyPart);
            Assert.Equal(185.5, read.wbStopCriteria.dStopScanWB);
        }
    }
}
