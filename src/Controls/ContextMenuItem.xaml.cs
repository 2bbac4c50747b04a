/*
 * A single context-menu row with three faces. While the pointer is over the row, the highlighted
 * face is shown with a bold black caption, whatever the theme. Otherwise the dark or light face is
 * shown with a regular white caption. Mouse enter and leave toggle the hover flag and redraw.
 * Releasing the left button runs the command, and ItemTag lets ContextMenu find rows to remove.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NUI2LIB.Controls
{
    public partial class ContextMenuItem : UserControl
    {
        private bool s_bIsMouseOver;
        private bool r_bIsDarkThemeEnabled;
        private Action r_vCommand = () => { };
        /// <summary>
        /// The constructor replaces this default with its Tag argument, so a row carries
        /// "#undefined" only when that string is passed in.
        /// </summary>
        private string r_cTag = "#undefined";

        public ContextMenuItem(string Tag, string Caption, Action Command, bool IsDarkThemeEnabled = false)
        {
            InitializeComponent();
            r_bIsDarkThemeEnabled = IsDarkThemeEnabled;
            r_cTag = Tag;
            r_vCommand = Command;
            btn_caption.Content = Caption;
            // Stretching lets the row fill the full width of the menu panel.
            HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        public string ItemTag
        {
            get { return r_cTag; }
        }

        /// <summary>
        /// Hover takes priority over theme and returns early, so the theme only decides the face
        /// when the pointer is not over the row.
        /// </summary>
        private void UpdateState()
        {
            if (s_bIsMouseOver)
            {
                face_highlighted.Visibility = Visibility.Visible;
                face_dark.Visibility = Visibility.Collapsed;
                face_light.Visibility = Visibility.Collapsed;
                btn_caption.FontWeight = FontWeights.Bold;
                btn_caption.Foreground = new SolidColorBrush(Colors.Black);
                return;
            }

            if (r_bIsDarkThemeEnabled)
            {
                face_highlighted.Visibility = Visibility.Collapsed;
                face_dark.Visibility = Visibility.Visible;
                face_light.Visibility = Visibility.Collapsed;
            }
            else
            {
                face_highlighted.Visibility = Visibility.Collapsed;
                face_dark.Visibility = Visibility.Collapsed;
                face_light.Visibility = Visibility.Visible;
            }
            // Both theme faces share the same regular white caption.
            btn_caption.FontWeight = FontWeights.Regular;
            btn_caption.Foreground = new SolidColorBrush(Colors.White);
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            s_bIsMouseOver = true;
            UpdateState();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            s_bIsMouseOver = false;
            UpdateState();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // There is no active or hover check here, so the command runs on every left-button
            // release over the row.
            r_vCommand.Invoke();
        }
    }
}
