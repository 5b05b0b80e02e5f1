using System;
using System.Windows.Forms;

namespace ReposiyoryCodeGenerator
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
            // Runs the single form on this STA thread, because the file dialog it opens needs STA.
            Application.Run(new Form1());
        }
    }
}
