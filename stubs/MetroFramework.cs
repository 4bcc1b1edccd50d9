// Stand-in for MetroFramework (not served here): its controls as the plain WinForms ones, with
// the properties DBXConverter sets.
namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green }

    public enum MetroThemeStyle { Default, Light, Dark }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : System.Windows.Forms.Label
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroTabControl : System.Windows.Forms.TabControl { }

    public class MetroTabPage : System.Windows.Forms.TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
    }
}
