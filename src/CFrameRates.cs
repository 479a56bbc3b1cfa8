/*
 * Builds the fixed list of output frame-rate choices as strings, with "Auto" first so list
 * positions line up with selection indices; each call returns a new list.
 */
using System.Collections.Generic;

namespace MViewWin
{
    /// <summary>
    /// video lineframe rates for output conversion
    /// </summary>
    public class CFrameRates
    {
        /// <summary>
        ///  frame rates
        /// </summary>
        /// <returns>
        /// string list of frame rates
        /// </returns>
        public static List<string> GetFramerates()
        {
            List<string> lstFramerates = new List<string>();
            // Index 0 is the non-numeric "Auto" entry, so numeric parsing of entries must skip it.
            lstFramerates.Add("Auto"); //0

            lstFramerates.Add("5"); //1
            lstFramerates.Add("10"); //2
            lstFramerates.Add("15");
            lstFramerates.Add("20");
            // Fractional rates such as 23.976 and 29.97 are kept as text with a period decimal
            // separator.
            lstFramerates.Add("23.976");
            lstFramerates.Add("24");
            lstFramerates.Add("25");
            lstFramerates.Add("29.97");
            lstFramerates.Add("30");
            lstFramerates.Add("48");
            lstFramerates.Add("50");
            lstFramerates.Add("59.94");
            lstFramerates.Add("60");
            lstFramerates.Add("90");
            lstFramerates.Add("120");

            return lstFramerates;
        }

    }
}
