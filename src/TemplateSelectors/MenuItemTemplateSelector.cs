/*
 * Picks the data template for a hamburger menu entry by its runtime type. Glyph items get
 * GlyphDataTemplate, image items get ImageDataTemplate, and any other item falls back to the base
 * selector.
 */
using System.Windows;
using System.Windows.Controls;

using MahApps.Metro.Controls;

namespace Daltevia.TemplateSelectors
{
    public class MenuItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GlyphDataTemplate { get; set; }

        public DataTemplate ImageDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is HamburgerMenuGlyphItem)
            {
                return GlyphDataTemplate;
            }

            if (item is HamburgerMenuImageItem)
            {
                return ImageDataTemplate;
            }

            // The base DataTemplateSelector returns null here, which leaves WPF to use its default
            // template lookup.
            return base.SelectTemplate(item, container);
        }
    }
}
