/*
 * Runs Form1 as the setup window until its message loop ends.
 */
using System;
using System.Windows.Forms;

namespace setup
{
    static class Program
    {
        /// <summary>
        /// Application entry point
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any control exists, so it precedes new Form1().
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
