/*
 * Hosts a Page in a WPF window with its own title bar, whose buttons, resize borders and in-window
 * system menu follow a set of private flags. Once the native handle exists, the native system menu
 * style bit is cleared and two message hooks are attached: WindowProc turns 5-unit edge bands into
 * resize hit tests, and WndProc opens or closes the custom menu on Alt. The public Is* properties
 * write the flags, and most of them call UpdateState to show or collapse the title-bar buttons.
 * s_bIsMaximized and s_bIsSysMenuOpen are shared by the button handlers, the menu item actions and
 * the key handlers.
 */
using NUI2LIB.Controls;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace NUI2LIB.Windowed
{
    /// <summary>
    /// Interaction logic for NUI_Window.xaml
    /// </summary>
    public partial class NUI_Window : Window
    {
        /// <summary>
        /// Native style accessors, used once to read the window style and write it back with one
        /// bit cleared.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private const int GWL_STYLE = -16;
        /// <summary>
        /// The style bit cleared in NUI_Window_SourceInitialized; removing it removes the native
        /// system menu from the window.
        /// </summary>
        private const int WS_SYSMENU = 0x00080000;

        /// <summary>
        /// Set only by MaximizeWindow; the maximize/restore button toggles on this flag, not on
        /// WindowState.
        /// </summary>
        private bool s_bIsMaximized = false;
        /// <summary>
        /// True while the custom menu is shown; it is set by sysm_show and cleared by sysm_remove
        /// and by every menu item action.
        /// </summary>
        private bool s_bIsSysMenuOpen = false;

        //Hit Test Calls
        static readonly IntPtr HTLEFT = new(10);
        static readonly IntPtr HTRIGHT = new(11);
        static readonly IntPtr HTTOP = new(12);
        static readonly IntPtr HTTOPLEFT = new(13);
        static readonly IntPtr HTTOPRIGHT = new(14);
        static readonly IntPtr HTBOTTOM = new(15);
        static readonly IntPtr HTBOTTOMLEFT = new(16);
        static readonly IntPtr HTBOTTOMRIGHT = new(17);

        /// <summary>
        /// Handle-dependent setup is deferred to SourceInitialized and Loaded, because the native
        /// handle does not exist while the constructor runs.
        /// </summary>
        public NUI_Window()
        {
            InitializeComponent();
            SourceInitialized += NUI_Window_SourceInitialized;
            Loaded += OnLoaded;
        }

        private void NUI_Window_SourceInitialized(object sender, EventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            // Only WS_SYSMENU is cleared and every other bit is kept; for example, a style of
            // 0x00CF0000 becomes 0x00C70000.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }

        /// <summary>
        /// DragMove requires the left mouse button to be held down. When IsWindowMovable is false,
        /// the press is ignored and the window stays put.
        /// </summary>
        private void MoveWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!r_bCanMove) return;
            DragMove();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The handle exists once base.OnSourceInitialized has run, so WindowProc can be
            // attached to the window's message stream here.
            System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle)
                    .AddHook(new System.Windows.Interop.HwndSourceHook(WindowProc));
        }

        private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // With resizing off, every message passes through unhandled, so the edges act like
            // ordinary client area.
            if (!r_bCanResize) return IntPtr.Zero;
            const int WM_NCHITTEST = 0x0084;

            if (msg == WM_NCHITTEST)
            {
                // handled is set up front and reset below when the point lies outside every border
                // band, so only edge hits replace the default hit test.
                handled = true;
                DpiScale dpi = System.Windows.Media.VisualTreeHelper.GetDpi(this);
                // lParam carries screen x in its low 16 bits and y in the next 16. Each is cast to
                // short so positions left of or above the primary monitor stay negative, then
                // divided by the DPI scale to match the device-independent Left, Top, Width and
                // Height. Example: lParam 0x00C80190 at 150% scaling gives x 400/1.5 ≈ 266.7 and y
                // 200/1.5 ≈ 133.3.
                Point mousePosition = new((short)(lParam.ToInt64() & 0xFFFF) / dpi.DpiScaleX, (short)(lParam.ToInt64() >> 16) / dpi.DpiScaleY);
                Rect windowRect = new(Left, Top, Width, Height);

                // Each band is 5 units wide, and corners are tested inside the left and right
                // bands so they take priority over plain edges. Example: with Left 100 and Top 50,
                // the point (102, 52) returns HTTOPLEFT, and (150, 52) falls through to HTTOP.
                if (mousePosition.X >= windowRect.Left && mousePosition.X < windowRect.Left + 5)
                {
                    if (mousePosition.Y >= windowRect.Top && mousePosition.Y < windowRect.Top + 5)
                        return HTTOPLEFT;
                    else if (mousePosition.Y >= windowRect.Bottom - 5 && mousePosition.Y < windowRect.Bottom)
                        return HTBOTTOMLEFT;
                    else
                        return HTLEFT;
                }
                else if (mousePosition.X >= windowRect.Right - 5 && mousePosition.X < windowRect.Right)
                {
                    if (mousePosition.Y >= windowRect.Top && mousePosition.Y < windowRect.Top + 5)
                        return HTTOPRIGHT;
                    else if (mousePosition.Y >= windowRect.Bottom - 5 && mousePosition.Y < windowRect.Bottom)
                        return HTBOTTOMRIGHT;
                    else
                        return HTRIGHT;
                }
                else if (mousePosition.Y >= windowRect.Top && mousePosition.Y < windowRect.Top + 5)
                {
                    return HTTOP;
                }
                else if (mousePosition.Y >= windowRect.Bottom - 5 && mousePosition.Y < windowRect.Bottom)
                {
                    return HTBOTTOM;
                }

                handled = false; // If not resizing, continue default behavior
            }

            return IntPtr.Zero; // No specific hit test required
        }

        /// <summary>
        /// Capability flags behind the Is* properties, read by UpdateState, sysm_show,
        /// keycomb_processor, WindowProc and MoveWindow.
        /// </summary>
        private bool r_bIsMinimizable = true;
        private bool r_bIsMaximizable = true;
        private bool r_bIsClosable = true;
        private bool r_bCanResize = true;
        private bool r_bCanMove = true;

        /// <summary>
        /// Determines if the window can be put in different state.
        /// </summary>
        public bool IsWindowStateChangable
        {
            get => r_bIsMaximizable;
            // This flag also controls the Maximize/Restore menu item and the Up and Down
            // shortcuts, not only the title-bar button.
            set
            {
                r_bIsMaximizable = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Determines if the window can be minimized.
        /// </summary>
        public bool IsWindowMinimizable
        {
            get => r_bIsMinimizable;
            set
            {
                r_bIsMinimizable = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Determines if the window can be closed.
        /// </summary>
        public bool IsWindowClosable
        {
            get => r_bIsClosable;
            set
            {
                r_bIsClosable = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Determines if the window can be resized.
        /// </summary>
        public bool IsWindowResizable
        {
            get => r_bCanResize;
            set
            {
                // WindowProc reads this flag on every hit test, so the change applies to the very
                // next mouse move.
                r_bCanResize = value;
                UpdateState();
            }
        }

        /// <summary>
        /// The title of the window.
        /// </summary>
        public object WindowTitle
        {
            get => nui_WindowTitle.Content;
            set
            {
                // The property is typed object but accepts only strings; any other value, null
                // included, throws before the label changes.
                if (value is not string)
                    throw new ArgumentException("Value must be string!");

                nui_WindowTitle.Content = value;
                UpdateState();
            }
        }

        /// <summary>
        /// Determines if the window can be moved.
        /// </summary>
        public bool IsWindowMovable
        {
            get => r_bCanMove;
            // Unlike the other flags, this setter does not call UpdateState; MoveWindow reads the
            // flag on each press.
            set => r_bCanMove = value;
        }

        /// <summary>
        /// The contents of the window.
        /// </summary>
        public Page? WindowContents
        {
            // Returns null when the frame is empty or holds content that is not a Page.
            get => RootContentFrame.Content as Page;
            set
            {
                RootContentFrame.Content = value;
            }
        }

        /// <summary>
		/// The size of the window.
		/// </summary>
        public Point WindowSize
        {
            // The Point is used as a (width, height) pair: X maps to Width and Y to Height, so
            // new(360, 170) gives a window 360 wide and 170 tall.
            get => new(Width, Height);
            set
            {
                Width = value.X;
                Height = value.Y;
            }
        }

        /// <summary>
        /// Each title-bar button is Visible while its flag is true and Collapsed otherwise, so a
        /// hidden button takes no layout space.
        /// </summary>
        private void UpdateState()
        {
            if (r_bIsClosable)
                btn_close.Visibility = Visibility.Visible;
            else
                btn_close.Visibility = Visibility.Collapsed;

            if (r_bIsMaximizable)
                btn_winstate.Visibility = Visibility.Visible;
            else
                btn_winstate.Visibility = Visibility.Collapsed;

            if (r_bIsMinimizable)
                btn_mini.Visibility = Visibility.Visible;
            else
                btn_mini.Visibility = Visibility.Collapsed;
        }

        private void btn_mini_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            WindowState = WindowState.Minimized;

        }

        /// <summary>
        /// The toggle decides from s_bIsMaximized, so it relies on MaximizeWindow having recorded
        /// the last change.
        /// </summary>
        private void btn_winstate_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (s_bIsMaximized)
            {
                MaximizeWindow(false);
            }
            else
            {
                MaximizeWindow(true);
            }
        }

        private void btn_close_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the visuals in step with WindowState: face_maxi is shown only while maximized,
        /// exactly one of the maximize and restore icons is visible, and the flag records the
        /// result.
        /// </summary>
        private void MaximizeWindow(bool state)
        {
            if (state)
            {
                face_maxi.Visibility = Visibility.Visible;
                WindowState = WindowState.Maximized;

                img_maxi.Visibility = Visibility.Collapsed;
                img_rest.Visibility = Visibility.Visible;
                s_bIsMaximized = true;
            }
            else
            {
                face_maxi.Visibility = Visibility.Collapsed;
                WindowState = WindowState.Normal;
                img_maxi.Visibility = Visibility.Visible;
                img_rest.Visibility = Visibility.Collapsed;
                s_bIsMaximized = false;
            }
        }

        /// <summary>
        /// The menu is rebuilt from the current flags on each opening, in this order: Minimize,
        /// then Maximize or Restore depending on WindowState, then Close. A separator goes before
        /// Close only when an earlier item exists. Example: if only closable is true, the menu
        /// holds just Close. If no flag is set, nothing is shown and the open flag stays false.
        /// </summary>
        private void sysm_show(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A second call while the menu is open returns early, so the items are not added
            // again.
            if (s_bIsSysMenuOpen) return;
            List<UIElement> items = [];
            bool isEmpty = true;
            if (r_bIsMinimizable)
            {
                isEmpty = false;
                items.Add(new ContextMenuItem("mini", "Minimize", () =>
                {
                    // Each item action first closes the menu exactly as sysm_remove does, so the
                    // open flag and visuals are reset before the window state changes or the
                    // window closes.
                    sysm.Visibility = Visibility.Collapsed;
                    sysm_remface.Visibility = Visibility.Collapsed;
                    sysm.ClearItems();
                    s_bIsSysMenuOpen = false;
                    WindowState = WindowState.Minimized;
                    return;
                }));
            }
            if (r_bIsMaximizable)
            {
                isEmpty = false;

                if (WindowState == WindowState.Normal)
                {
                    items.Add(new ContextMenuItem("maxi", "Maximize", () =>
                    {
                        sysm.Visibility = Visibility.Collapsed;
                        sysm_remface.Visibility = Visibility.Collapsed;
                        sysm.ClearItems();
                        s_bIsSysMenuOpen = false;
                        MaximizeWindow(true);
                        return;
                    }));
                }
                else
                {
                    items.Add(new ContextMenuItem("rest", "Restore", () =>
                    {
                        sysm.Visibility = Visibility.Collapsed;
                        sysm_remface.Visibility = Visibility.Collapsed;
                        sysm.ClearItems();
                        s_bIsSysMenuOpen = false;
                        MaximizeWindow(false);
                        return;
                    }));
                }
            }
            if (r_bIsClosable)
            {
                if (!isEmpty)
                {
                    items.Add(new ContextMenuSeparator { HorizontalAlignment = HorizontalAlignment.Stretch });
                }
                isEmpty = false;
                items.Add(new ContextMenuItem("exit", "Close", () =>
                {
                    sysm.Visibility = Visibility.Collapsed;
                    sysm_remface.Visibility = Visibility.Collapsed;
                    sysm.ClearItems();
                    s_bIsSysMenuOpen = false;
                    Close();
                    return;
                }));
            }

            if (!isEmpty)
            {
                // AddItem takes an array, so the list is spread into one with a collection
                // expression.
                sysm.AddItem([.. items]);
                sysm.Visibility = Visibility.Visible;
                sysm_remface.Visibility = Visibility.Visible;
                s_bIsSysMenuOpen = true;
            }

        }

        /// <summary>
        /// Besides being an event handler, this is called with null arguments by the key and Alt
        /// handlers; it never reads its arguments.
        /// </summary>
        private void sysm_remove(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            sysm.Visibility = Visibility.Collapsed;
            sysm_remface.Visibility = Visibility.Collapsed;
            sysm.ClearItems();
            s_bIsSysMenuOpen = false;
        }

        /// <summary>
        /// These shortcuts act only while the custom menu is open. X closes the window, Up
        /// maximizes it, and Down restores it when maximized or otherwise minimizes it. Each action
        /// is gated by its flag and closes the menu first.
        /// </summary>
        private void keycomb_processor(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.X && s_bIsSysMenuOpen)
            {
                if (r_bIsClosable)
                {
                    sysm_remove(null, null);
                    Close();
                }
            }

            if (e.Key == System.Windows.Input.Key.Up && s_bIsSysMenuOpen)
            {
                if (r_bIsMaximizable)
                {
                    sysm_remove(null, null);
                    WindowState = WindowState.Maximized;
                }
            }

            if (e.Key == System.Windows.Input.Key.Down && s_bIsSysMenuOpen)
            {
                if (WindowState == WindowState.Maximized)
                {
                    if (r_bIsMaximizable)
                    {
                        sysm_remove(null, null);
                        WindowState = WindowState.Normal;
                    }
                }
                else if (r_bIsMinimizable)
                {
                    sysm_remove(null, null);
                    WindowState = WindowState.Minimized;
                }
            }
        }

        const int WM_SYSKEYDOWN = 0x0104; // Message for Alt key being pressed

        /// <summary>
        /// Attaches a second hook once the window is loaded; it runs alongside WindowProc on the
        /// same message stream.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle)
                .AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // 0x12 is the Alt virtual-key code (VK_MENU). The menu toggles only when WPF also
            // reports Alt as held, and marking the message handled keeps it from reaching default
            // window processing.
            if (msg == WM_SYSKEYDOWN && wParam.ToInt32() == 0x12)
            {
                if ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt)
                {
                    if (s_bIsSysMenuOpen)
                        sysm_remove(null, null);
                    else
                        sysm_show(null, null);
                    handled = true;
                }
            }

            return IntPtr.Zero;
        }
    }
}
