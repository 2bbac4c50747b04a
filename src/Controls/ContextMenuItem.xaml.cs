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
        private Visibility _vv = Visibility.Visible;
        private Action r_vCommand = () => { };
        private string r_cTag = "#undefined";
        private Visibility _vc = Visibility.Collapsed;

        public ContextMenuItem(string Tag, string Caption, Action Command, bool IsDarkThemeEnabled = false)
        {
            InitializeComponent();
            r_bIsDarkThemeEnabled = IsDarkThemeEnabled;
            r_cTag = Tag;
            r_vCommand = Command;
            btn_caption.Content = Caption;
            HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        public string ItemTag
        {
            get { return r_cTag; }
        }

        private void _UpdateState()
        {
            if (s_bIsMouseOver)
            {
                face_highlighted.Visibility = _vv;
                face_dark.Visibility = _vc;
                face_light.Visibility = _vc;
                btn_caption.FontWeight = FontWeights.Bold;
                btn_caption.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                return;
            }

            if (r_bIsDarkThemeEnabled)
            {
                face_highlighted.Visibility = _vc;
                face_dark.Visibility = _vv;
                face_light.Visibility = _vc;
            }
            else
            {
                face_highlighted.Visibility = _vc;
                face_dark.Visibility = _vc;
                face_light.Visibility = _vv;
            }
            btn_caption.FontWeight = FontWeights.Regular;
            btn_caption.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            s_bIsMouseOver = true;
            _UpdateState();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            s_bIsMouseOver = false;
            _UpdateState();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            r_vCommand.Invoke();
        }
    }
}
