/*
 * Checks that Music.PlayNote refuses malformed note names with ArgumentException and accepts valid
 * ones, including a sharp on H.
 */
using System;
using NUI2LIB.Sound;
using Xunit;

namespace NUI2LIB.Tests
{
    public class MusicTests
    {
        [Theory]
        [InlineData("X4")]
        [InlineData("")]
        [InlineData("C#")]
        public void PlayNoteRefusesANameThatIsNotANote(string note)
        {
            // "C#" leaves no digits for the octave, and "" falls to the -1 semitone case.
            Assert.Throws<ArgumentException>(() => Music.PlayNote(note, 1));
        }

        [Theory]
        [InlineData("C4")]
        [InlineData("G#4")]
        [InlineData("H3")]
        [InlineData("H#5")]
        public void PlayNoteAcceptsTheNamesThePageSends(string note)
        {
            // On Linux the beep itself throws PlatformNotSupportedException: reaching it means the name was accepted.
            Exception error = Record.Exception(() => Music.PlayNote(note, 1));
            // H#5 gives 5*12+11+1-57 = 15 semitones above A4, about 1047 Hz.
            Assert.True(error is null or PlatformNotSupportedException, error?.ToString());
        }
    }
}
