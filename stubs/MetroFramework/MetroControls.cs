// Stands in for MetroFramework's controls, over the plain Windows Forms controls.
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default
    }

    public enum MetroThemeStyle
    {
        Light
    }
}

namespace MetroFramework.Controls
{
    public class MetroProgressBar : ProgressBar
    {
    }

    public class MetroTabControl : TabControl
    {
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
    }

    public class MetroLabel : Label
    {
        /// <summary>
        /// Style and Theme are only stored here; MetroFramework paints the label with them.
        /// </summary>
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }
}
