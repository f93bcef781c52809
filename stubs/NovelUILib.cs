// Stand-in for the maker's NovelUILib library, which no package registry serves: the titled
// container that the panels wrap each of their sections in.
using System.Windows;
using System.Windows.Controls;

namespace NovelUILib
{
    public class NovelSetScanPanel : StackPanel
    {
        public NovelSetScanPanel(string title, UIElement element)
        {
            Children.Add(new TextBlock() { Text = title, FontWeight = FontWeights.Bold });
            Children.Add(element);
        }
    }
}
