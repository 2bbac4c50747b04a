using System;
using System.Globalization;

namespace NUI2LIB.Sound
{
    public static class Music
    {
        /// <summary>
        /// Plays a note and returns when it has ended.
        /// </summary>
        /// <param name="note">The note: C, D, E, F, G, A or H, an optional '#' for one semitone up, then the octave, as in "C4", "G#4", "H5".</param>
        /// <param name="duration">The length of the tone in milliseconds.</param>
        public static void PlayNote(string note, int duration)
        {
            // 'H' gives 11, the note MusNote calls B; a leading 'B' is rejected.
            int semitone = (note.Length > 0 ? note[0] : ' ') switch
            {
                'C' => 0,
                'D' => 2,
                'E' => 4,
                'F' => 5,
                'G' => 7,
                'A' => 9,
                'H' => 11,
                _ => -1,
            };
            // H# gives 12, so H#4 sounds the same as C5.
            bool sharp = note.Length > 1 && note[1] == '#';
            // NumberStyles.None rejects signs and spaces. An empty rest, as in "C#", or an octave
            // too large for int fails the parse.
            if (semitone < 0 || !int.TryParse(note.AsSpan(sharp ? 2 : 1), NumberStyles.None, CultureInfo.InvariantCulture, out int octave))
            {
                throw new ArgumentException("Value must be a note such as C4, G#4 or H5!");
            }

            // Equal temperament with A4 = 440 Hz; A4 is 57 semitones above C0.
            int fromA4 = octave * 12 + semitone + (sharp ? 1 : 0) - 57;
            // C4: 48 + 0 - 57 = -9, 440 * 2^(-0.75) ≈ 261.6, so 262 Hz. Console.Beep throws
            // outside 37 to 32767 Hz.
            Console.Beep((int)Math.Round(440 * Math.Pow(2, fromA4 / 12.0)), duration);
        }
    }
}
