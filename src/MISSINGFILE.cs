namespace MViewWin
{
    /// <summary>
    /// file name with old and new name
    /// </summary>
    public class MISSINGFILE
    {
        /// <summary>
        /// original name
        /// </summary>
        public string strOriginal; // old file name
        /// <summary>
        /// new name
        /// </summary>
        public string strNew;      // new name set

        public MISSINGFILE(string strOriginal)
        {
            // Throws if the argument is null, since a string cannot be built from a null value.
            this.strOriginal = new string(strOriginal);
            // Empty means no new name has been set yet.
            strNew = string.Empty;
        }
    }
}
