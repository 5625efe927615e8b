/*
 * Starts the Windows Forms message loop with FrmSelectConfig as its main form, so closing that
 * form ends the program.
 */
using System;
using System.Windows.Forms;

namespace ESxxx_Series_Tools
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmSelectConfig());
        }
    }
}
