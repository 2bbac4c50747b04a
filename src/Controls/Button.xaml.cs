/*
 * A WPF button control that shows one of four face elements, chosen by the dark-theme flag and
 * whether the left mouse button is held down on it. The label is white while the button is active
 * and black while it is inactive. Mouse-down sets the pressed flag. Mouse-up clears it, runs the
 * stored action and then raises Clicked. Leaving the control also clears the flag, and every
 * setter redraws through UpdateState.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NUI2LIB.Controls
{
    public partial class Button : UserControl
    {
        private bool s_bPressed;
        private bool r_bDarkTheme;

        /// <summary>
        /// The default action only writes a log line, so a button with no Command assigned still
        /// does something when clicked.
        /// </summary>
        private Action r_vAction = () =>
        {
            NUI.Logger.Log("NUI", "Control activated: type=NUI::Button");
        };

        /// <summary>
        /// Buttons start active, so they respond to presses until IsActive is set to false.
        /// </summary>
        private bool r_bActive = true;

        public Button()
        {
            InitializeComponent();
        }

        public event RoutedEventHandler Clicked;

        /// <summary>
        /// The setter throws ArgumentException for any value that is not a string, including null,
        /// because `null is string` is false.
        /// </summary>
        public object ButtonCaption
        {
            get { return btn_label.Content; }
            set
            {
                if (!(value is string))
                {
                    throw new ArgumentException("Value must be string!");
                }
                btn_label.Content = value;
            }
        }

        public bool IsActive
        {
            get { return r_bActive; }
            set
            {
                r_bActive = value;
                UpdateState();
            }
        }

        public bool IsDarkThemeEnabled
        {
            get { return r_bDarkTheme; }
            set
            {
                r_bDarkTheme = value;
                UpdateState();
            }
        }

        /// <summary>
        /// This property is write-only. The new action replaces the default logger and runs on each
        /// release before Clicked fires.
        /// </summary>
        public Action Command
        {
            set
            {
                r_vAction = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Exactly one of the four faces ends up visible. For example, dark=true and pressed=false
        /// leaves only face_dark shown, and dark=false and pressed=true leaves only
        /// face_light_pressed.
        /// </summary>
        private void UpdateState()
        {
            if (r_bDarkTheme)
            {
                if (s_bPressed)
                {
                    face_light.Visibility = Visibility.Collapsed;
                    face_light_pressed.Visibility = Visibility.Collapsed;
                    face_dark.Visibility = Visibility.Collapsed;
                    face_dark_pressed.Visibility = Visibility.Visible;
                }
                else
                {
                    face_light.Visibility = Visibility.Collapsed;
                    face_light_pressed.Visibility = Visibility.Collapsed;
                    face_dark.Visibility = Visibility.Visible;
                    face_dark_pressed.Visibility = Visibility.Collapsed;
                }
            }
            else if (s_bPressed)
            {
                face_light.Visibility = Visibility.Collapsed;
                face_light_pressed.Visibility = Visibility.Visible;
                face_dark.Visibility = Visibility.Collapsed;
                face_dark_pressed.Visibility = Visibility.Collapsed;
            }
            else
            {
                face_light.Visibility = Visibility.Visible;
                face_light_pressed.Visibility = Visibility.Collapsed;
                face_dark.Visibility = Visibility.Collapsed;
                face_dark_pressed.Visibility = Visibility.Collapsed;
            }

            // The label colour depends only on the active flag, and a new brush is created on each
            // call.
            if (r_bActive)
            {
                btn_label.Foreground = new SolidColorBrush(Colors.White);
                return;
            }
            btn_label.Foreground = new SolidColorBrush(Colors.Black);
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An inactive button ignores presses, so it never shows the pressed face and never
            // runs its action.
            if (r_bActive)
            {
                s_bPressed = true;
                UpdateState();
            }
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (r_bActive)
            {
                s_bPressed = false;
                UpdateState();
                // The stored action runs before Clicked subscribers are notified.
                r_vAction.Invoke();
                Clicked?.Invoke(this, e);
            }
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // This runs whether or not the button is active, so dragging off the control restores
            // the unpressed face.
            s_bPressed = false;
            UpdateState();
        }
    }
}
