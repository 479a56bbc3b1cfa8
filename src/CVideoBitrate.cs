using System;
using System.Collections.Generic;
using System.Linq;

namespace MViewWin
{
    /// <summary>
    /// video bitrate for output conversion
    /// </summary>
    public class CVideoBitrate
    {
        /// <summary>
        /// video bitrates
        /// </summary>
        /// <returns>
        /// string list of bitrates
        /// </returns>
        public static List<string> GetBitrates()
        {
            List<string> lstBitrates = new List<string>();
            // Index 0 is "Auto"; GetBitrate returns it as the text "Auto", not a number.
            lstBitrates.Add("Auto"); //0

            lstBitrates.Add("150k"); //1
            lstBitrates.Add("250k"); //2
            lstBitrates.Add("500k");
            lstBitrates.Add("700k");
            lstBitrates.Add("1200k");
            lstBitrates.Add("2500k");
            lstBitrates.Add("3500k");
            lstBitrates.Add("5000k");
            lstBitrates.Add("10000k");
            lstBitrates.Add("15000k");
            lstBitrates.Add("20000k");
            lstBitrates.Add("25000k");
            lstBitrates.Add("30000k");
            lstBitrates.Add("35000k");
            lstBitrates.Add("40000k");
            lstBitrates.Add("45000k");
            lstBitrates.Add("50000k");
            lstBitrates.Add("75000k");
            lstBitrates.Add("100000k");
            lstBitrates.Add("125000k");
            lstBitrates.Add("150000k"); //21

            return lstBitrates;
        }

        /// <summary>
        /// returns bitrate based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// string bitrate value of size ie 3500k
        /// </returns>
        public static string GetBitrate(int nIndex)
        {
            int nMax = GetBitrates().Count();

            // Unlike the size lookups, index 0 passes here and is returned.
            if (nIndex >= nMax || nIndex < 0) // bad index
                return "250k";

            return GetBitrates().ElementAt(nIndex);
        }

        /// <summary>
        ///  returns bitrate on auto value
        /// </summary>
        /// <param name="nVideoSize">
        /// width * height of video
        /// </param>
        /// <param name="nVideos">
        /// videos per clip
        /// </param>
        /// <param name="dFrames">
        /// video frames per second
        /// </param>
        /// <param name="dMultiple">
        /// multiple by this value
        /// default is 0.1000
        /// </param>
        /// <param name="dMaximum">
        /// limit average size to this amount
        /// set to -1 to disable
        /// </param>
        /// <returns>
        /// bitrate as string to use with command line
        /// </returns>
        public static string GetBitrateAuto(int nVideoSize, int nVideos, double dFrames, double dMultiple, double dMaximum)
        {
            // Example: 1280*720 pixels, 1 video, 25 fps, multiple 0.1 gives 921600*25*0.1/1000 =
            // 2304, so "2304k". The product of the two ints may overflow if very large, since it
            // is computed in int before the doubles join in.
            double dRate = (nVideoSize * nVideos * dFrames * dMultiple) / 1000;
            // Any maximum of 1 or below, including -1, turns the limit off.
            if (dMaximum > 1 && dRate > dMaximum)
                dRate = dMaximum;
            // The cast drops the fraction, so 2304.9 gives "2304k".
            return string.Format("{0}k", (int)dRate);
        }
    }
}
