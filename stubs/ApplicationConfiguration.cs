// Stand-in: the .NET 6 Windows Forms SDK generates ApplicationConfiguration from the project's
// settings; net48 has no such generator. Program.Main calls Initialize(), which makes the same two
// calls the generated one does.
namespace MViewWin
{
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
