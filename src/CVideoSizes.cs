/*
 * Keeps a table of output video sizes as "WxH" strings, with "Auto" at index 0, and maps a table
 * index to a width or a height through parallel switch statements. The lookups use the list only
 * for its count (11), so the switch cases must be kept in step with the list by hand whenever a
 * size is added or moved. Index 0 and any out-of-range index fall back to a default: 1280 wide or
 * 720 high for GetSize and GetSizeHeight, and 640 wide for GetSizeDev.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MViewWin
{
    /// <summary>
    /// video sizes for output conversion
    /// </summary>
    public class CVideoSizes
    {
        /// <summary>
        /// sizes as width x height
        /// </summary>
        /// <returns>
        /// string list of sizes
        /// </returns>
        public static List<string> GetSizes()
        {
            List<string> lstSizes = new List<string>();
            lstSizes.Add("Auto"); //0
            lstSizes.Add("320x180"); //1
            lstSizes.Add("480x270"); //2
            lstSizes.Add("640x360");
            lstSizes.Add("800x450");
            lstSizes.Add("1024x576");
            lstSizes.Add("1280x720");
            lstSizes.Add("1600x900");
            lstSizes.Add("1920x1080");
            lstSizes.Add("2048x1152");
            // Last index is 10, so the count checks in the lookups accept only 1 through 10.
            lstSizes.Add("2560x1440"); //10

            return lstSizes;
        }

        /// <summary>
        /// returns size based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// width value of size
        /// </returns>
        public static int GetSize(int nIndex)
        {
            int nMax = GetSizes().Count();

            // Indices below 1 are rejected, so "Auto" never reaches the switch; for example index
            // 0 returns 1280, and index 11 returns 1280 as well.
            if (nIndex >= nMax || nIndex < 1) // bad index
                return 1280;

            int nReturn = 1280; //default 720
            switch (nIndex)
            {
                case 0: nReturn = 0; break;
                // Each case returns the width part of the list entry at the same position, e.g.
                // index 1 gives 320 from "320x180".
                case 1: nReturn = 320; break;
                case 2: nReturn = 480; break;
                case 3: nReturn = 640; break;
                case 4: nReturn = 800; break;
                case 5: nReturn = 1024; break;
                case 6: nReturn = 1280; break;
                case 7: nReturn = 1600; break;
                case 8: nReturn = 1920; break;
                case 9: nReturn = 2048; break;
                case 10: nReturn = 2560; break;
            }
            return nReturn;
        }

        /// <summary>
        /// returns size based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// width value of size
        /// </returns>
        public static int GetSizeDev(int nIndex)
        {
            int nMax = GetSizes().Count();

            // Same bounds as GetSize, but the fallback width is 640, e.g. index 0 or 11 gives 640.
            if (nIndex >= nMax || nIndex < 1) // bad index
                return 640;

            int nReturn = 640; //default 360
            switch (nIndex)
            {
                case 0: nReturn = 0; break;
                case 1: nReturn = 320; break;
                case 2: nReturn = 480; break;
                case 3: nReturn = 640; break;
                case 4: nReturn = 800; break;
                case 5: nReturn = 1024; break;
                case 6: nReturn = 1280; break;
                case 7: nReturn = 1600; break;
                case 8: nReturn = 1920; break;
                case 9: nReturn = 2048; break;
                case 10: nReturn = 2560; break;

                default: nReturn = 1024; break;
            }
            return nReturn;
        }

        /// <summary>
        /// returns height based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// height value of size
        /// </returns>
        public static int GetSizeHeight(int nIndex)
        {
            int nMax = GetSizes().Count();

            // Heights pair with GetSize widths at the same index, e.g. index 8 gives 1080 to match
            // 1920; out-of-range gives 720, matching the 1280 fallback width.
            if (nIndex >= nMax || nIndex < 1) // bad index
                return 720;

            int nReturn = 720; //default 720
            switch (nIndex)
            {
                case 0: nReturn = 0; break;
                case 1: nReturn = 180; break;
                case 2: nReturn = 270; break;
                case 3: nReturn = 360; break;
                case 4: nReturn = 450; break;
                case 5: nReturn = 576; break;
                case 6: nReturn = 720; break;
                case 7: nReturn = 900; break;
                case 8: nReturn = 1080; break;
                case 9: nReturn = 1152; break;
                case 10: nReturn = 1440; break;
            }
            return nReturn;
        }
    }
}
