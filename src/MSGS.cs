using System.Linq;

namespace MViewWin
{
    /// <summary>
    /// window msgs
    /// </summary>
    public static class MSGS
    {
        /// <summary>
        /// Message codes share values with the play bar codes below, so a receiver must know which
        /// group a code belongs to.
        /// </summary>
        public static int MSG_VIDMOVE = 1;  // video moved or resized
        public static int MSG_VIDCLICKED = 2; // video was clicked
        public static int MSG_VIDENDED = 3; // video playing ended
        public static int MSG_VIDSTARTED = 4; // video playing started
        public static int MSG_VIDTIME = 5; // timer expired video update time
        public static int MSG_BROWSE = 6; // button browse
        public static int MSG_DELETE = 7; // button delete
        public static int MSG_STARTEND = 8; // play from start or to end
        public static int MSG_UNPAUSED = 9; // unpause if paused
        public static int MSG_UPDATE = 10; // update videos
        //
        // play bar buttons
        public static int PBAR_PLAY = 1; // button play
        /// <summary>
        /// Play bar codes start again at 1 and overlap the message codes above; never compare
        /// across the two groups.
        /// </summary>
        public static int PBAR_SLIDER = 2; // slider update video
        public static int PBAR_STOP = 3; // button stop
        public static int PBAR_MUTE = 4; // mute sound button pressed
        public static int PBAR_VOLUME = 5; // volume changed
        public static int PBAR_FRAMEPREV = 6; // frame previous button pressed
        public static int PBAR_FRAMENEXT = 7; // frame next button pressed
        public static int PBAR_SETSTARTTIME = 8; // set start time button pressed
        public static int PBAR_SETSTOPTIME = 9; // set stop time button pressed
    }
}
