namespace MViewWin
{
    /// <summary>
    /// current state of played video
    /// </summary>
    public class PLAY
    {
        /// <summary>
        /// Zero is the unknown state, so a field left at its default reads as unknown.
        /// </summary>
        public static int UNKNOWN = 0; // play state unknown
        public static int PLAYING = 1; // currently playing
        public static int PAUSED = 2;  // currently paused
        public static int STOPPED = 3; // currently stoped
        public static int NOTHING = 4; // nothing loaded to play
    }
}
