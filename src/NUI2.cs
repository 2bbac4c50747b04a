using System;
using NUI2LIB.Windowed;
using NUI2LIB.Pages;

namespace NUI2LIB
{
    public static class NUI
    {
        /// <summary>
		/// Shows an alert window.
		/// </summary>
        /// <param name="ttl">The title of the window.</param>
        /// <param name="capt">The caption of the alert.</param>
        public static void ShowAlert(string ttl, string capt)
        {
            // Only the close button stays visible: the state and minimize buttons are hidden.
            var window = new NUI_Window
            {
                WindowSize = new(360, 170),
                IsWindowStateChangable = false,
                IsWindowMinimizable = false,
                WindowTitle = ttl
            };
            var page = new AlertPage(window, capt);
            window.WindowContents = page;
            // Blocks until the alert is closed, so the caller continues only after it is
            // dismissed.
            window.ShowDialog();
        }

        /// <summary>
		/// Collects log messages in memory.
		/// </summary>
        public static class Logger
        {
            /// <summary>
            /// The Logger Data changed.
            /// </summary>
            public static event Action<string> LoggerDataChanged;

            /// <summary>
            /// Obtains the logger data.
            /// </summary>
            public static string LoggerData => s_sLoggerData;
            private static string s_sLoggerData = "";

            /// <summary>
            /// Logs a message.
            /// </summary>
            /// <param name="message">The message.</param>
            public static void Log(string message) => Append(message);

            /// <summary>
            /// Logs a who-message.
            /// </summary>
            /// <param name="who">The source of the message.</param>
            /// <param name="message">The message.</param>
            public static void Log(string who, string message) => Append($"[{who}]: {message}");

            private static void Append(string msg)
            {
                // Every message becomes one line; the collected text is never trimmed.
                s_sLoggerData += msg + Environment.NewLine;
                // Handlers get only the new line, newline included, not the whole log. The event
                // fires after LoggerData is updated, so handlers already see the line there.
                LoggerDataChanged?.Invoke(msg + Environment.NewLine);
            }
        }
    }
}
