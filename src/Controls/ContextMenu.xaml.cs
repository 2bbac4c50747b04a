/*
 * A menu panel whose children are ContextMenuItem rows and ContextMenuSeparator lines, added in
 * call order. Items can be removed by tag, by the "#undefined" tag, or as all separators at once.
 * Each removal loop iterates over a ToList snapshot, because removing from Children while
 * enumerating it directly would throw.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NUI2LIB.Controls
{
    public partial class ContextMenu : UserControl
    {
        public ContextMenu()
        {
            InitializeComponent();
        }

        public void ClearItems()
        {
            stackpan_main.Children.Clear();
        }

        /// <summary>
        /// Appends any UI elements in array order, without wrapping them as menu items.
        /// </summary>
        internal void AddItem(UIElement[] items)
        {
            foreach (UIElement item in items)
            {
                stackpan_main.Children.Add(item);
            }
        }

        public void AddSeparator(bool DarkTheme = false)
        {
            stackpan_main.Children.Add(new ContextMenuSeparator { IsDarkThemeEnabled = DarkTheme });
        }

        /// <summary>
        /// Removes every item with a matching tag, not just the first one. Passing condition=false
        /// makes the call do nothing, so callers can state the condition inline.
        /// </summary>
        public void RemoveItem(string ItemTag, bool condition = true)
        {
            if (condition)
            {
                foreach (UIElement child in stackpan_main.Children.OfType<UIElement>().ToList())
                {
                    if (child is ContextMenuItem item && item.ItemTag == ItemTag)
                    {
                        stackpan_main.Children.Remove(child);
                    }
                }
            }
        }

        public void RemoveUndefinedItems()
        {
            foreach (UIElement child in stackpan_main.Children.OfType<UIElement>().ToList())
            {
                // This only matches items whose tag is the literal "#undefined", the default tag
                // string used by ContextMenuItem.
                if (child is ContextMenuItem item && item.ItemTag == "#undefined")
                {
                    stackpan_main.Children.Remove(child);
                }
            }
        }

        public void RemoveAllSeparators()
        {
            foreach (UIElement child in stackpan_main.Children.OfType<UIElement>().ToList())
            {
                if (child is ContextMenuSeparator)
                {
                    stackpan_main.Children.Remove(child);
                }
            }
        }

        /// <summary>
        /// The theme flag is passed to the item here, so mixing themes within one menu is possible.
        /// </summary>
        public void AddItem(string Tag, string Caption, Action Command, bool DarkTheme = false)
        {
            stackpan_main.Children.Add(new ContextMenuItem(Tag, Caption, Command, DarkTheme));
        }
    }
}
