// Stand-in for LibVLCSharp.WinForms.VideoView, which the package registry does not serve here.
// A plain Control that hands its own window to the MediaPlayer set on it (XWindow on X11, Hwnd on
// Windows) once both the player and the window exist.
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    public class VideoView : Control
    {
        private MediaPlayer m_mp;

        public MediaPlayer MediaPlayer
        {
            get { return m_mp; }
            set
            {
                m_mp = value;
                Attach();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Attach();
        }

        private void Attach()
        {
            if (m_mp == null || !IsHandleCreated)
                return;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                m_mp.Hwnd = Handle;
            else
                m_mp.XWindow = (uint)Handle;
        }
    }
}
