using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SelraNia.Server.ConfigurationManager
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ManagementConsole());
            }
            catch (Exception error)
            {
                HandleError(error, ManagementConsole.DefaultTitle);
            }
        }

        /// <summary>
        /// Logs the error to the event log, then shows its message.
        /// </summary>
        public static void HandleError(Exception error, string caption)
        {
            EventLog.WriteEntry(ManagementConsole.DefaultTitle, error.ToString(), EventLogEntryType.Error);

            MessageBox.Show(error.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A 32-bit process on a 64-bit Windows, which can't start the IIS Manager.
        /// </summary>
        public static bool IsWOW64Application()
        {
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }
    }
}
