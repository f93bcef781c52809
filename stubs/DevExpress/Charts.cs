// Stand-in for DevExpress.Xpf.Charts, a commercial WPF chart library that no package registry
// serves. It holds the chart's parts as BarChartControl sets them and draws nothing; only the
// types and members that BarChartControl uses are here.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/charts", "DevExpress.Xpf.Charts")]

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// Legend and Diagram are plain properties in this stub, so assigning them notifies nothing,
    /// unlike DevExpress, where they are dependency properties that the chart renders.
    /// </summary>
    public class ChartControl : Control
    {
        public Legend Legend { get; set; }
        public Diagram Diagram { get; set; }
        public Collection<Title> Titles { get; } = new Collection<Title>();
    }

    public class Legend
    {
        public bool ReverseItems { get; set; }
    }

    public class Title : ContentControl
    {
        public Dock Dock { get; set; }
    }

    public class AxisTitle : ContentControl
    {
    }

    public abstract class Diagram
    {
        public Collection<Series> Series { get; } = new Collection<Series>();
    }

    public class SimpleDiagram2D : Diagram
    {
    }

    public class XYDiagram2D : Diagram
    {
        public AxisX2D AxisX { get; set; }
        public AxisY2D AxisY { get; set; }
    }

    public class AxisLabel
    {
        public Brush Foreground { get; set; }
    }

    public abstract class Axis2D
    {
        public Brush Brush { get; set; }
        public AxisLabel ActualLabel { get; } = new AxisLabel();
    }

    public class AxisX2D : Axis2D
    {
    }

    public class AxisY2D : Axis2D
    {
        public AxisTitle Title { get; set; }
    }

    public enum AnimationAutoStartMode
    {
        SetStartState
    }

    public abstract class Series
    {
        public string DisplayName { get; set; }
        public AnimationAutoStartMode AnimationAutoStartMode { get; set; }
        public Collection<SeriesPoint> Points { get; } = new Collection<SeriesPoint>();
    }

    public class BarSideBySideSeries2D : Series
    {
    }

    public class SeriesPoint
    {
        public string Argument { get; set; }
        public double Value { get; set; }
    }
}
