namespace NUI2LIB.Sound
{
    /// <summary>
    /// The twelve notes of an octave.
    /// </summary>
    public enum MusNote
    {
        /// <summary>
        /// Values 0 to 11 equal semitones above C; black keys use flat names.
        /// </summary>
        C, Db, D, Eb, E, F, Gb, G, Ab, A, Bb, B
    }
}
