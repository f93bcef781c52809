/*
 * Draws a bar chart of named values in a DevExpress chart. The constructor fills AxisModels with
 * three sample points and then calls Init. Init builds a 2D XY diagram styled in one cyan brush
 * and passes it to LoadChartData. LoadChartData sets the legend and titles and turns each model
 * into its own bar series. The chart is built once, during construction, from the list as it
 * stands then.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DevExpress.Xpf.Charts;

namespace LanbeFen.GatingParamCtrls.BarCharCtrl
{
    /// <summary>
    /// BarChartControl.xaml 的交互逻辑
    /// </summary>
    public partial class BarChartControl : UserControl
    {
        Brush brush;
        /// <summary>
        /// Points to chart, one bar per entry; DisName labels both the bar's argument and its
        /// legend item.
        /// </summary>
        public List<PointDataModel> AxisModels = null;
        public BarChartControl()
        {
            InitializeComponent();
            AxisModels = new List<PointDataModel>();
            AxisModels.Add(new PointDataModel() {Value=1,DisName="0" });
            AxisModels.Add(new PointDataModel() { DisName = "1", Value = 2 });
            AxisModels.Add(new PointDataModel() { DisName = "2", Value = 3 });
            Init();
        }

        private void Init()
        {
            BrushConverter converter = new BrushConverter();
            brush = (Brush)converter.ConvertFromString("#03ffea");
            Diagram diagram = null;
            diagram = new XYDiagram2D() //柱状图
            {
                AxisY = new AxisY2D()
                {
                    Title = new AxisTitle() { Content = "心跳统计值",Foreground=brush },
                    Brush = brush,
                    ActualLabel = { Foreground = brush }
                },
                AxisX = new AxisX2D()
                {
                    Brush = brush,
                    ActualLabel = { Foreground = brush }
                },
            };
            // The first argument becomes the chart's red top title.
            LoadChartData("时间", diagram, "折线图", AxisModels);
          }

        private void LoadChartData(string title, Diagram diagram, string seriesType, List<PointDataModel> axisXModels)
        {
            try
            {
                // An empty list returns before anything is set, so the chart's diagram, legend and
                // titles stay as they were.
                if (axisXModels.Count == 0) return;
                alarmChart.Legend = null;
                // Any diagram other than SimpleDiagram2D gets a legend with its items reversed,
                // and the XY diagram from Init is such a diagram.
                if (!(diagram is SimpleDiagram2D))
                {
                    alarmChart.Legend = new Legend() { ReverseItems = true };
                }
                alarmChart.Diagram = diagram;
                
                Title newTitle = new Title() { Content = title,FontSize=15, Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF0000")), HorizontalAlignment = HorizontalAlignment.Center };
                alarmChart.Titles.Clear();
                alarmChart.Titles.Add(newTitle);
                foreach (var axisXModel in axisXModels)
                {
                    // Each model gets a separate series holding a single point, so the bars sit
                    // side by side and each shows as its own legend item; the three sample entries
                    // give three bars of heights 1, 2 and 3.
                    Series series = new BarSideBySideSeries2D()
                             {
                                 DisplayName = axisXModel.DisName,
                                 AnimationAutoStartMode = AnimationAutoStartMode.SetStartState
                             };

                    SeriesPoint point = new SeriesPoint() { Argument = axisXModel.DisName, Value = axisXModel.Value };
                   
                        series.Points.Add(point);
                    
                    alarmChart.Diagram.Series.Add(series); 
                }
                // PadRight(50) turns the three-character label into 50 characters, 47 of them
                // trailing spaces, inside the right-aligned title docked at the bottom.
                var labelName = new Title() { Content = "数据项".PadRight(50, ' '), FontSize = 14, Foreground = (Brush)(new BrushConverter().ConvertFromString("#FF0000")), HorizontalAlignment = HorizontalAlignment.Right,Dock=Dock.Bottom};
                alarmChart.Titles.Add(labelName);
            }
            catch (Exception)
            {
            	
            }
        }

    
    }
    public class PointDataModel
    {
        public string DisName { get; set; }
        public double Value { get; set; }
    }
}
