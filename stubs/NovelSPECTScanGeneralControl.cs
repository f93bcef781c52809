// Stand-in for the maker's NovelSPECTScanGeneralControl library, which no package registry serves:
// the interfaces between the host scan widget and its parameter panels, and a plain stand-in of
// the host's widget itself, which is not part of this project.
using System.Diagnostics;

namespace NovelSPECTScanGeneralControl
{
    /// <summary>
    /// What every parameter panel implements.
    /// </summary>
    public interface INovelSPECTScanParamControl
    {
        string ParamControlName { get; }
        string ParamControlID { get; }
        INovelSPECTScanParamControlEventHandle ParamControlEventHandle { get; set; }
        void RespondParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData);
        object GetParamValue(string paramName);
    }

    /// <summary>
    /// Handed to each panel by the host; a panel reports its own parameter changes through it.
    /// </summary>
    public interface INovelSPECTScanParamControlEventHandle
    {
        void OnParamChanged(INovelSPECTScanParamControl sourceParamControl, string paramName, object paramData);
    }

    /// <summary>
    /// Plain stand-in of the host's scan widget: it only notes the page it is asked to show.
    /// </summary>
    public class NovelSPECTScanWidget
    {
        public void TurnToPositionParamPage(int pageIndex)
        {
            Trace.WriteLine("TurnToPositionParamPage " + pageIndex);
        }
    }
}
