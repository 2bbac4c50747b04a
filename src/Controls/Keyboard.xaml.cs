/*
 * Turns a left-button release on a key element into a NotePressed event that carries the control's
 * current Octave and the note held in that element's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NUI2LIB.Sound;

namespace NUI2LIB.Controls
{
    public delegate void NotePressedEventHandler(object sender, int octave, MusNote note);

    public partial class Keyboard : UserControl
    {
        public Keyboard()
        {
            InitializeComponent();
        }

        public event NotePressedEventHandler NotePressed;

        public int Octave { get; set; }

        private void Key_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every key element's Tag must hold a MusNote, or this cast throws.
            NotePressed?.Invoke(this, Octave, (MusNote)((FrameworkElement)sender).Tag);
        }
    }
}
