/*
 * A console-style text control in which Write, WriteLine and Log append to one text string and
 * Clear empties it. Log adds a bracketed sender prefix, and the << operator is shorthand for
 * WriteLine that returns false instead of throwing when the target is null. The scroll handler
 * follows new output only when the view was already at the bottom.
 */
using System;
using System.Windows.Controls;

namespace NUI2LIB.Controls
{
    public partial class ConsoleBox : UserControl
    {
        public ConsoleBox()
        {
            InitializeComponent();
        }

        public string ConsoleText
        {
            get { return MainConsoleBox.Text; }
            set { MainConsoleBox.Text = value; }
        }

        public void WriteLine(string message)
        {
            MainConsoleBox.Text += message + Environment.NewLine;
        }

        public void Write(string message)
        {
            MainConsoleBox.Text += message;
        }

        public void Log(string sender, string message)
        {
            MainConsoleBox.Text += "[" + sender + "]: " + message + Environment.NewLine;
        }

        public void Clear()
        {
            MainConsoleBox.Text = "";
        }

        public static bool operator <<(ConsoleBox who, string what)
        {
            if (who == null)
            {
                return false;
            }
            who.WriteLine(what);
            return true;
        }

        private void scroll_main_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The handler checks whether the offset was at the bottom before the content grew by
            // ExtentHeightChange, allowing 0.1 of slack. For example, with ScrollableHeight 500
            // after growth of 20 and offset 480, 480 >= 479.9 holds and the view scrolls to the
            // end.
            if (scroll_main.VerticalOffset >= scroll_main.ScrollableHeight - e.ExtentHeightChange - 0.1)
            {
                scroll_main.ScrollToEnd();
            }
        }
    }
}
