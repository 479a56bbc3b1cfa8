namespace MViewWin
{
    /// <summary>
    /// commands /state to send / recieve to thread
    /// </summary>
    public class THREAD
    {
        /// <summary>
        /// Commands (1 to 8) and reported states (9 to 11) share one number range; keep new values
        /// unique across both.
        /// </summary>
        public static int NONE = 0; // nothing to do
        public static int SETTIME = 1; // attempt to set playing time
        public static int STOP = 2; // attempt to stop video playing
        public static int CLOSE = 3; // thread should exit
        public static int VOLUME = 4; // volume change
        public static int MASTER = 5; // mute on / off
        public static int PAUSE = 6; // pause
        public static int START = 7; // start playing
        /// <summary>
        /// The rate is expected between 0.5 and 2.0.
        /// </summary>
        public static int RATE = 8; // play rate 0,5 to 2,0
        public static int PLAYING = 9; // played started...
        public static int STOPPED = 10; // played stopped...
        public static int PAUSED = 11; // played paused...
    }
}
