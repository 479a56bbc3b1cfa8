using System;
using System.Windows.Forms;

using MViewWin;

namespace MViewWin
{
    static class Program
    {
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Applies project-wide settings such as visual styles and high DPI before the first
            // form is created.
            ApplicationConfiguration.Initialize();
            Application.Run(new frmMain());
        }
    }
}
