// Stand-in for MahApps.Metro: the hamburger menu items that the shell lists. ShellWindow shows
// them in plain WPF lists.
namespace MahApps.Metro.Controls
{
    public class HamburgerMenuItem
    {
        public string Label { get; set; }

        public object Tag { get; set; }
    }

    public class HamburgerMenuGlyphItem : HamburgerMenuItem
    {
        public string Glyph { get; set; }
    }

    public class HamburgerMenuImageItem : HamburgerMenuItem
    {
    }
}
