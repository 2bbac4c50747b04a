/*
 * Checks that NUI.Logger.Log appends each line to LoggerData and raises LoggerDataChanged with
 * that same line, with the bracketed source as a prefix when one is given.
 */
using System;
using Xunit;

namespace NUI2LIB.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogAppendsTheLineAndRaisesItWithAndWithoutSource()
        {
            string raised = null;
            Action<string> handler = line => raised = line;
            NUI.Logger.LoggerDataChanged += handler;
            try
            {
                NUI.Logger.Log("Keyboard", "Octave: 3");
                string line = "[Keyboard]: Octave: 3" + Environment.NewLine;
                // EndsWith rather than Equal, since LoggerData keeps text logged earlier.
                Assert.EndsWith(line, NUI.Logger.LoggerData);
                Assert.Equal(line, raised);

                NUI.Logger.Log("plain message");
                Assert.EndsWith(line + "plain message" + Environment.NewLine, NUI.Logger.LoggerData);
                Assert.Equal("plain message" + Environment.NewLine, raised);
            }
            finally
            {
                // Unsubscribing in finally keeps the handler from staying attached after a failed
                // assertion.
                NUI.Logger.LoggerDataChanged -= handler;
            }
        }
    }
}
