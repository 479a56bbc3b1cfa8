// Stand-in for a MediaInfo .NET wrapper, none of which the package registry serves here. It hands
// each call on to the system's libmediainfo (libmediainfo.so.0, its MediaInfoA_* C functions).
// The program passes Windows-style paths, so '\' is read as the directory separator.
using System.Runtime.InteropServices;

namespace MediaInfo
{
    public enum StreamKind
    {
        General = 0,
        Video = 1,
        Audio = 2
    }

    public class MediaInfo
    {
        private const string LIB = "libmediainfo.so.0";
        private const int INFO_NAME = 0;
        private const int INFO_TEXT = 1;

        [DllImport(LIB)] private static extern IntPtr MediaInfoA_New();
        [DllImport(LIB)] private static extern void MediaInfoA_Delete(IntPtr handle);
        [DllImport(LIB)] private static extern UIntPtr MediaInfoA_Open(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string strFile);
        [DllImport(LIB)] private static extern void MediaInfoA_Close(IntPtr handle);
        [DllImport(LIB)] private static extern IntPtr MediaInfoA_Get(IntPtr handle, UIntPtr nKind, UIntPtr nStream, [MarshalAs(UnmanagedType.LPStr)] string strParam, UIntPtr nInfo, UIntPtr nSearch);

        private IntPtr m_handle;

        public MediaInfo()
        {
            m_handle = MediaInfoA_New();
        }

        ~MediaInfo()
        {
            if (m_handle != IntPtr.Zero)
                MediaInfoA_Delete(m_handle);
        }

        public int Open(string strFile)
        {
            if (Path.DirectorySeparatorChar == '/')
                strFile = strFile.Replace('\\', '/');
            return (int)MediaInfoA_Open(m_handle, strFile);
        }

        public string Get(StreamKind nKind, int nStream, string strParam)
        {
            IntPtr p = MediaInfoA_Get(m_handle, (UIntPtr)(int)nKind, (UIntPtr)nStream, strParam, (UIntPtr)INFO_TEXT, (UIntPtr)INFO_NAME);
            return p == IntPtr.Zero ? string.Empty : Marshal.PtrToStringAnsi(p);
        }

        public void Close()
        {
            MediaInfoA_Close(m_handle);
        }
    }
}
