/*
 * A test page that exercises the controls and the Music helper. The constructor writes the current
 * time 100 times so the console has enough lines to scroll. Three keyboard handlers route to
 * PlayAndLog, each with a fixed playback octave. PlayAndLog turns a MusNote into a display name
 * and a key string, plays the note for a duration of 400, and logs the result through the
 * console's << operator. Two buttons play fixed note strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NUI2LIB.Controls;
using NUI2LIB.Sound;

namespace NUI2LIB.Pages
{
    public partial class DevTestPage : Page
    {
        public DevTestPage()
        {
            InitializeComponent();
            for (int i = 0; i < 100; i++)
            {
                cns_box.WriteLine(DateTime.Now.ToLongTimeString());
            }
        }

        private void Keyboard_NotePressed(object sender, int octave, MusNote note)
        {
            // The octave argument is ignored. This keyboard always plays in octave 3, and its
            // siblings play in octaves 4 and 5.
            PlayAndLog(sender, note, 3);
        }

        private void Keyboard_NotePressed_1(object sender, int octave, MusNote note)
        {
            PlayAndLog(sender, note, 4);
        }

        private void Keyboard_NotePressed_2(object sender, int octave, MusNote note)
        {
            PlayAndLog(sender, note, 5);
        }

        /// <summary>
        /// The key is the note letter plus the octave digit. For example, Db with pitchOctave 4
        /// becomes "C#4". Flats are sent as their sharp equivalents, and B is sent as "H".
        /// </summary>
        private void PlayAndLog(object sender, MusNote note, int pitchOctave)
        {
            string name = "";
            string key = null;
            switch (note)
            {
                case MusNote.A:
                    name = "A / La";
                    key = "A";
                    break;
                case MusNote.B:
                    name = "B (H) / Si (Ti)";
                    key = "H";
                    break;
                case MusNote.C:
                    name = "C / Do";
                    key = "C";
                    break;
                case MusNote.D:
                    name = "D / Re";
                    key = "D";
                    break;
                case MusNote.E:
                    name = "E / Mi";
                    key = "E";
                    break;
                case MusNote.F:
                    name = "F / Fa";
                    key = "F";
                    break;
                case MusNote.G:
                    name = "G / Sol";
                    key = "G";
                    break;
                case MusNote.Ab:
                    name = "Ab (G#) / La Bemole / Sol Diese";
                    key = "G#";
                    break;
                case MusNote.Bb:
                    name = "Bb (A#) / Si (Ti) Bemole / La Diese";
                    key = "A#";
                    break;
                case MusNote.Db:
                    name = "Db (C#) / Re Bemole / Do Diese";
                    key = "C#";
                    break;
                case MusNote.Eb:
                    name = "Eb (D#) / Mi Bemole / Re Diese";
                    key = "D#";
                    break;
                case MusNote.Gb:
                    name = "Gb (F#) / Sol Bemole / Fa Diese";
                    key = "F#";
                    break;
            }

            // A note value the switch does not list leaves key null and name empty, so nothing
            // plays but an empty-named line is still logged.
            if (key != null)
            {
                Music.PlayNote(key + pitchOctave, 400);
            }

            // The logged octave comes from the sender's Octave property, not from pitchOctave, so
            // it can differ from the octave that was played. The cast assumes the sender is a
            // Keyboard, and the operator's bool result is discarded.
            _ = cns_box << string.Format("[Keyboard]: Octave: {0} Note: {1}", ((Keyboard)sender).Octave, name);
        }

        private void Button_Clicked(object sender, RoutedEventArgs e)
        {
            Music.PlayNote("H#5", 400);
        }

        private void Button_Clicked_1(object sender, RoutedEventArgs e)
        {
            // Six notes are requested in order, and the fifth is given double length with a
            // duration of 800.
            Music.PlayNote("C4", 400);
            Music.PlayNote("D4", 400);
            Music.PlayNote("E4", 400);
            Music.PlayNote("C4", 400);
            Music.PlayNote("D4", 800);
            Music.PlayNote("C4", 400);
        }
    }
}
