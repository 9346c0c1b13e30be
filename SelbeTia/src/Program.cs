/*
 * Creates the main form, calls SetParams on it before it is shown, then runs the message loop
 * until the form closes.
 */
using System;
using System.Windows.Forms;

namespace SelbeTia
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            FormMain oFormMain = new FormMain();
            oFormMain.SetParams();
            Application.Run(oFormMain);
        }
    }
}
