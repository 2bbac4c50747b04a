/*
 * A context-menu divider whose theme setter stores the flag and makes either the dark face or the
 * light face visible, never both.
 */
using System.Windows;
using System.Windows.Controls;

namespace NUI2LIB.Controls
{
    public partial class ContextMenuSeparator : UserControl
    {
        private bool r_bThemeDark;

        public ContextMenuSeparator()
        {
            InitializeComponent();
        }

        public bool IsDarkThemeEnabled
        {
            get { return r_bThemeDark; }
            set
            {
                r_bThemeDark = value;
                // The true branch returns early so that the light-face lines below apply only when
                // the dark theme is off.
                if (value)
                {
                    face_light.Visibility = Visibility.Collapsed;
                    face_dark.Visibility = Visibility.Visible;
                    return;
                }
                face_dark.Visibility = Visibility.Collapsed;
                face_light.Visibility = Visibility.Visible;
            }
        }
    }
}
