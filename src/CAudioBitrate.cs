using System;
using System.Collections.Generic;
using System.Linq;

namespace MViewWin
{
    /// <summary>
    /// audio bitrate for output conversion
    /// </summary>
    public class CAudioBitrate
    {
        /// <summary>
        /// audio bitrates
        /// </summary>
        /// <returns>
        /// string list of bitrates
        /// </returns>
        public static List<string> GetBitrates()
        {
            List<string> lstBitrates = new List<string>();
            // List order is the index read by GetBitrateAudio; here index 0 is a real rate, with
            // no "Auto" entry.
            lstBitrates.Add("32k"); //0
            lstBitrates.Add("96k"); //1
            lstBitrates.Add("128k"); //2
            lstBitrates.Add("192k");
            lstBitrates.Add("256k");
            lstBitrates.Add("320k");
            lstBitrates.Add("384k");
            lstBitrates.Add("512k");
            return lstBitrates;
        }

        /// <summary>
        /// returns bitrate based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// string bitrate value of size ie 128k
        /// </returns>
        public static string GetBitrateAudio(int nIndex)
        {
            int nMax = GetBitrates().Count();

            // An index outside 0 to 7 falls back to 96k, the entry at index 1.
            if (nIndex >= nMax || nIndex < 0) // bad index
                return "96k";

            return GetBitrates().ElementAt(nIndex);
        }
    }
}
