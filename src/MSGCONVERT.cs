namespace MViewWin
{
    /// <summary>
    /// convert proccess running states
    /// </summary>
    public  static class MSGCONVERT
    {
        /// <summary>
        /// Zero means no state; these values overlap those of THREAD and PLAY, so keep the groups
        /// apart.
        /// </summary>
        public static int NONE = 0;
        public static int START = 1; // start
        public static int PROGRESS = 2; // progress update
        public static int FINISHED = 3; // proccess finished but maybe error
        public static int ERROR = 4; // error occured
        public static int CANCELED = 5; // task was canceled
        public static int STILL = 6; // still running
    }
}
