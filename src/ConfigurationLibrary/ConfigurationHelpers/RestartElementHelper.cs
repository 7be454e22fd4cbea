/*
 * Runs the restarts that callers first flag in PendingRestarts. FeaturesRestart checks the web
 * server, distribution, calculations and process bridge flags in that order and, for each one set,
 * runs iisreset or net stop followed by net start. It raises UpdateProgress with Start before and
 * Finish after each. Each command runs hidden and is awaited, and a non-zero exit code throws and
 * stops the sequence.
 */
using System.Diagnostics;

namespace SelraNia.Server.ConfigurationLibrary.ConfigurationHelpers
{
    public enum UpdateType
    {
        Apply,
        Start,
        Finish,
        Error
    }

    public delegate void UpdateProgressEventHandler(string name, UpdateType type, string message);

    /// <summary>
    /// Restarts the features that applied elements need: the Web Server by iisreset, the services
    /// by net stop and net start.
    /// </summary>
    public class RestartElementHelper
    {
        public const string DistributionServiceName = "SelraNiaDistribution";
        public const string CalculationsServiceName = "SelraNiaCalculations";
        public const string ProcessBridgeServiceName = "SelraNiaProcessBridge";

        /// <summary>
        /// The flags stay set after FeaturesRestart, so calling it again repeats the same restarts.
        /// </summary>
        private readonly RestartFeatures m_PendingRestarts = new RestartFeatures();

        public RestartFeatures PendingRestarts
        {
            get { return m_PendingRestarts; }
        }

        public event UpdateProgressEventHandler UpdateProgress;

        /// <summary>
        /// The first command that fails throws, and the restarts after it do not run.
        /// </summary>
        public void FeaturesRestart()
        {
            if (m_PendingRestarts.WebServer)
            {
                OnUpdateProgress("Web Server", UpdateType.Start);
                Run("iisreset", string.Empty);
                OnUpdateProgress("Web Server", UpdateType.Finish);
            }
            if (m_PendingRestarts.Distribution)
            {
                RestartService("Distribution Service", DistributionServiceName);
            }
            if (m_PendingRestarts.CalculationsService)
            {
                RestartService("Calculations Service", CalculationsServiceName);
            }
            if (m_PendingRestarts.ProcessBridge)
            {
                RestartService("Process Bridge", ProcessBridgeServiceName);
            }
        }

        private void RestartService(string name, string serviceName)
        {
            OnUpdateProgress(name, UpdateType.Start);
            // Start runs only after stop exits with 0, so a failing stop throws without start
            // being tried.
            Run("net", "stop " + serviceName);
            Run("net", "start " + serviceName);
            OnUpdateProgress(name, UpdateType.Finish);
        }

        private void OnUpdateProgress(string name, UpdateType type)
        {
            if (UpdateProgress != null)
            {
                // The message argument is always null here, and this class raises only Start and
                // Finish.
                UpdateProgress(name, type, null);
            }
        }

        private static void Run(string fileName, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments);
            // UseShellExecute must be false for CreateNoWindow to take effect.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    // For example, a net stop that exits with 2 throws a message naming the
                    // command, its arguments and exit code 2.
                    throw new ConfigurationManagerException(string.Format("'{0} {1}' failed with exit code {2}.", fileName, arguments, process.ExitCode));
                }
            }
        }
    }
}
