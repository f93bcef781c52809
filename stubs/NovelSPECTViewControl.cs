// Stand-in for the maker's NovelSPECTViewControl library, which no package registry serves. The
// front view (detectors) and the side view (bed positions) are renderers; here they are plain WPF
// elements that hold what is pushed into them and draw nothing.
using System.Windows;

namespace NovelSPECTViewControl
{
    /// <summary>
    /// Callbacks of the side view when the user moves the scan start or end on it.
    /// </summary>
    public interface NovelSPECTSideViewControlEventHandler
    {
        void OnScanStartPositionChanged(double startPosition);
        void OnScanEndPositionChanged(double endPosition);
    }

    public class NovelSPECTFrontViewControl : FrameworkElement
    {
        private double[] detectorPosition = new double[7];

        public void SetDetectorPosition(double r1, double x1, double y1, double a1, double x2, double y2, double a2)
        {
            detectorPosition = new double[] { r1, x1, y1, a1, x2, y2, a2 };
        }
    }

    public class NovelSPECTSideViewControl : FrameworkElement
    {
        public NovelSPECTSideViewControlEventHandler EventHandler { get; set; }
        public double ScanPositionOverlap { get; set; }
        public double ScanStartPosition { get; set; }
        public int ScanPositionCount { get; set; }
        public bool ScanByTableIn { get; set; }
    }
}
