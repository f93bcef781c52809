using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace LanbeFen.GatingParamCtrls
{
    /// <summary>
    /// A number in a text box with an up and a down button that raise and lower it by one. The
    /// buttons are public so that a panel can hook its own Click handlers after these.
    /// </summary>
    public class NumberUPDown : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumberUPDown),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Button UpButton { get; } = new Button() { Content = "▲" };

        public Button DownButton { get; } = new Button() { Content = "▼" };

        public NumberUPDown()
        {
            UpButton.Click += (sender, e) => Value++;
            DownButton.Click += (sender, e) => Value--;
            TextBox valueText = new TextBox() { MinWidth = 60 };
            valueText.SetBinding(TextBox.TextProperty, new Binding("Value") { Source = this });
            StackPanel buttons = new StackPanel();
            buttons.Children.Add(UpButton);
            buttons.Children.Add(DownButton);
            DockPanel.SetDock(buttons, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(buttons);
            panel.Children.Add(valueText);
            Content = panel;
        }
    }
}
