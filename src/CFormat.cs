/*
 * Carries the description of one media item: picture size, duration, codecs and bitrates, audio
 * and video presence, file paths and size, frame rate and count, a display name, a still image
 * path, an ID, a state value and a start and end window in milliseconds. The parameterless
 * constructor sets every string to String.Empty and every number and flag to zero or false, and
 * takes nID from MiscFunctions.GetRandomNum. The copy constructor takes each value from another
 * instance and builds new string objects from the source strings, except nState, which it resets.
 */
using System;

namespace MViewWin
{
    public class CFormat
    {
        public int nWidth;
        public int nHeight;
        public long nDuration;
        public string strCodecVideo;
        public string strCodecAudio;
        public int nBitrateVideo;
        public int nBitrateAudio;
        public bool bAudio;
        public bool bVideo;
        public string strFile;      /** full path for file to read*/
        public bool bExists;
        public long nSize;
        public double dFrameRate;
        public long nFrames;
        public string strName;
        public string strConvertedFile;
        public string strStill;
        public int nID;
        public bool bInitialized;
        public int nState;
        public long nStartTime;     /** ms - start showing the media on all channels */
        public long nEndTime;       /** ms - stop showing the media on all channels */
        public bool bNewStill;
        /// <summary>
        /// The copy keeps the source's nID, so the original and the copy carry the same ID.
        /// </summary>
        public CFormat(CFormat fmt)
        {
            strCodecAudio = new string(fmt.strCodecAudio);
            strCodecVideo = new string(fmt.strCodecVideo);
            nWidth = fmt.nWidth;
            nHeight = fmt.nHeight;
            nDuration = fmt.nDuration;
            nBitrateVideo = fmt.nBitrateVideo;
            nBitrateAudio = fmt.nBitrateAudio;
            bAudio = fmt.bAudio;
            bVideo = fmt.bVideo;
            strFile = new string(fmt.strFile);
            bExists = fmt.bExists;
            nSize = fmt.nSize;
            dFrameRate = fmt.dFrameRate;
            nFrames = fmt.nFrames;
            strName = new string(fmt.strName);
            strConvertedFile = new string(fmt.strConvertedFile);
            strStill = new string(fmt.strStill);
            nID = fmt.nID;
            bInitialized = fmt.bInitialized;
            // State is not carried over: a copy always starts at 0, whatever the source's nState
            // is.
            nState = 0;
            nStartTime = fmt.nStartTime;
            nEndTime = fmt.nEndTime;
            bNewStill = fmt.bNewStill;
        }
        public CFormat()
        {
            strCodecAudio = String.Empty;
            strCodecVideo = String.Empty;
            nWidth = 0;
            nHeight = 0;
            nDuration = 0;
            nBitrateVideo = 0;
            nBitrateAudio = 0;
            bAudio = false;
            bVideo = false;
            strFile = String.Empty;
            bExists = false;
            nSize = 0;
            dFrameRate = 0.0;
            nFrames = 0;
            strName = String.Empty;
            strConvertedFile = String.Empty; 
            strStill = String.Empty;
            // The ID is the only field here that does not get a fixed default value.
            nID = MiscFunctions.GetRandomNum();
            bInitialized = false;
            nState = 0;
            nStartTime = 0;
            nEndTime = 0;
            bNewStill = false;
        }
    }
}
