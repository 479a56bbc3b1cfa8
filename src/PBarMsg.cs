/*
 * Declares a callback type that takes two integer values and returns nothing.
 */
namespace MViewWin
{
    public delegate void PBarMsg(int nMsg, int nData);
}
