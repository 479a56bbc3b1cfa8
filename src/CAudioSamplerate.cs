using System;
using System.Collections.Generic;
using System.Linq;

namespace MViewWin
{
    /// <summary>
    /// audio sample rates for output conversion
    /// </summary>
    public class CAudioSamplerate
    {
        /// <summary>
        /// sample rates for audio
        /// </summary>
        /// <returns>
        /// string list of sample rates
        /// </returns>
        public static List<string> GetSamplerates()
        {
            List<string> lstSamples = new List<string>();
            // List order is the index read by GetSampleAudio; there is no "Auto" entry, so index 0
            // is 22050.
            lstSamples.Add("22050"); //0

            lstSamples.Add("44100"); //1
            lstSamples.Add("48000"); //2
            lstSamples.Add("88200");
            lstSamples.Add("96000");

            return lstSamples;
        }

        /// <summary>
        /// returns audio sample rate based ontable index
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>
        /// string sample rate value ie 44100
        /// </returns>
        public static string GetSampleAudio(int nIndex)
        {
            int nMax = GetSamplerates().Count();

            // An index outside 0 to 4 falls back to 44100, the entry at index 1.
            if (nIndex >= nMax || nIndex < 0) // bad index
                return "44100";

            return GetSamplerates().ElementAt(nIndex);
        }
    }
}
