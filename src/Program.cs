using System;
using System.Windows.Forms;

namespace NORRONEX.Solvitra
{
    static class Program
    {
        /// <summary>
        /// The start of Solvitra: opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
