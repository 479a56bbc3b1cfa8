namespace MViewWin
{
    /// <summary>
    /// state of a saved project input (CFormat.nState); 0 means unchanged
    /// </summary>
    public enum EState
    {
        Deleted = 1, // saved input whose tile was removed
        Changed = 2  // saved input whose file was replaced
    }
}
