using System;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until frmMain closes, which ends the application.
            Application.Run(new frmMain());
        }
    }
}
