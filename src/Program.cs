/*
 * Shows a test window holding DevTestPage as a modal dialog, then shows a warning alert after it
 * closes, and ends the process with exit code 53.
 */
using System;
using NUI2LIB.Pages;
using NUI2LIB.Windowed;

namespace NUI2LIB
{
    internal class Program
    {
        [STAThread]
        static void Main()
        {
            var window = new NUI_Window
            {
                WindowTitle = "TestDevWindow",
                WindowContents = new DevTestPage(),
            };
            window.ShowDialog();
            NUI.ShowAlert("Platform - Warning", "This module is not directly executable.");
            Environment.Exit(53);
        }
    }
}
