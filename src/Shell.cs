using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ESxxx_Series_Tools
{
    /// <summary>
    /// Runs the helper files that ship beside the exe.
    /// </summary>
    public static class Shell
    {
        /// <summary>
        /// Runs file from the program's folder without a window and waits until it ends.
        /// </summary>
        public static void Start(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Application.StartupPath, file), arguments);
            info.WorkingDirectory = Application.StartupPath;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }
        }
    }
}
