/*
 * Checks how the image-set and energy/correction models fill a NovelDetectorImaging record through
 * GetParams(ref) and load one through SetParams. The image-set tests cover parsing of the "X*Y"
 * matrix text and the pan strings, including the case where a bad matrix leaves the record
 * untouched. The energy tests share a two-entry collimator list from EnergyModel, which GetParams
 * searches by name to set the collimator id, and check that all six correction flags are written
 * back.
 */
using System.Collections.ObjectModel;
using LanbeFen.MainParamCtrls.Models;
using NovelSPECTAcqDefine;
using Xunit;

namespace LanbeFen.Tests
{
    public class AcqModelTests
    {
        [Fact]
        public void ImageSetGetParamsSplitsTheMatrixAndCopiesZoomAndPans()
        {
            // The matrix text is split at '*' into X and Y, so "256*1024" gives 256 and 1024; the
            // shift strings become pans of 3 and -2.
            AcqImageSetModel model = new AcqImageSetModel() { NovelMatrix = "256*1024", ZoomInfo = 1.5f, ImageShiftX = "3", ImageShiftY = "-2" };
            NovelDetectorImaging record = new NovelDetectorImaging();

            Assert.True(model.GetParams(ref record));

            Assert.Equal(256, record.nMatrixX);
            Assert.Equal(1024, record.nMatrixY);
            Assert.Equal(1.5f, record.dZoom);
            Assert.Equal(3, record.dPanX);
            Assert.Equal(-2, record.dPanY);
        }

        [Fact]
        public void ImageSetMatrixWithoutStarLeavesTheRecordUnchanged()
        {
            AcqImageSetModel model = new AcqImageSetModel() { NovelMatrix = "256", ZoomInfo = 2f, ImageShiftX = "5", ImageShiftY = "5" };
            // The record starts with known values so the test can see that nothing was
            // overwritten.
            NovelDetectorImaging record = new NovelDetectorImaging() { nMatrixX = 64, nMatrixY = 64, dZoom = 1f, dPanX = 1, dPanY = 1 };

            // GetParams still returns true here, yet the assertions below show that zoom and pans
            // are skipped too, not just the matrix.
            Assert.True(model.GetParams(ref record));

            Assert.Equal(64, record.nMatrixX);
            Assert.Equal(64, record.nMatrixY);
            Assert.Equal(1f, record.dZoom);
            Assert.Equal(1, record.dPanX);
            Assert.Equal(1, record.dPanY);
        }

        [Fact]
        public void ImageSetSetParamsThenGetParamsGivesTheSameRecord()
        {
            NovelDetectorImaging saved = new NovelDetectorImaging() { nMatrixX = 512, nMatrixY = 1024, dZoom = 1.25f, dPanX = -4, dPanY = 7 };
            AcqImageSetModel model = new AcqImageSetModel();
            model.SetParams(saved);
            NovelDetectorImaging read = new NovelDetectorImaging();

            model.GetParams(ref read);

            // Comparing tuples checks all five fields in one assertion, so SetParams and GetParams
            // must agree on each field for the round trip to hold.
            Assert.Equal((saved.nMatrixX, saved.nMatrixY, saved.dZoom, saved.dPanX, saved.dPanY), (read.nMatrixX, read.nMatrixY, read.dZoom, read.dPanX, read.dPanY));
        }

        /// <summary>
        /// Builds a model whose collimator list maps LEHR to "1" and HEGP to "3"; the tests expect
        /// GetParams to turn the matching Value into nCollID.
        /// </summary>
        private static AcqEnergyAndCorrectSetModel EnergyModel()
        {
            return new AcqEnergyAndCorrectSetModel()
            {
                CollimatorSource = new ObservableCollection<NovelValue>()
                {
                    new NovelValue() { Name = "LEHR", Value = "1" },
                    new NovelValue() { Name = "HEGP", Value = "3" }
                }
            };
        }

        [Fact]
        public void EnergyGetParamsFindsTheCollimatorIdByName()
        {
            AcqEnergyAndCorrectSetModel model = EnergyModel();
            model.CollimatorPreset = "HEGP";
            NovelDetectorImaging record = new NovelDetectorImaging() { nCollID = 9 };

            model.GetParams(ref record);
            Assert.Equal(3, record.nCollID);
            Assert.Equal("HEGP", record.strCollName);

            // A name missing from the list leaves nCollID at the 3 from the previous call rather
            // than resetting it.
            model.CollimatorPreset = "unknown";
            model.GetParams(ref record);
            Assert.Equal(3, record.nCollID);
        }

        [Fact]
        public void EnergySetParamsThenGetParamsKeepsNamesAndCorrections()
        {
            NovelDetectorImaging saved = new NovelDetectorImaging()
            {
                strEnergySession = "Tc99m SC [140 and 120]",
                strCollName = "LEHR",
                bUseFloodCorr = true,
                bUseLinearCorr = true,
                bUseCorCorr = true
            };
            AcqEnergyAndCorrectSetModel model = EnergyModel();
            model.SetParams(saved);
            // Energy, decay and dead-time start true so the assertion can show that GetParams
            // writes every flag from the model, clearing these to false.
            NovelDetectorImaging read = new NovelDetectorImaging() { bUseEnergyCorr = true, bUseDecayCorr = true, bUseDeadTimeCorr = true };

            model.GetParams(ref read);

            Assert.Equal("Tc99m SC [140 and 120]", read.strEnergySession);
            Assert.Equal("LEHR", read.strCollName);
            Assert.Equal(1, read.nCollID);
            Assert.Equal(new[] { true, false, true, false, true, false },
                new[] { read.bUseFloodCorr, read.bUseEnergyCorr, read.bUseLinearCorr, read.bUseDecayCorr, read.bUseCorCorr, read.bUseDeadTimeCorr });
        }
    }
}
