/*
 * Carries the restarts that an applied element needs. ApplyMethodInvoker matches a parameterless
 * method that returns one, such as an element's WriteValues, and RestartFeatures holds one flag
 * per restartable feature.
 */
namespace SelraNia.Server.ConfigurationLibrary
{
    public delegate ApplyResult ApplyMethodInvoker();

    /// <summary>
    /// The restarts that an applied element needs.
    /// </summary>
    public class ApplyResult
    {
        private readonly RestartFeatures m_Restart = new RestartFeatures();

        /// <summary>
        /// Only three flags are set here; CalculationsService keeps its default of false.
        /// </summary>
        public ApplyResult(bool webServer, bool distribution, bool processBridge)
        {
            m_Restart.WebServer = webServer;
            m_Restart.Distribution = distribution;
            m_Restart.ProcessBridge = processBridge;
        }

        public RestartFeatures Restart
        {
            get { return m_Restart; }
        }
    }

    public class RestartFeatures
    {
        public bool WebServer { get; set; }
        public bool Distribution { get; set; }
        public bool CalculationsService { get; set; }
        public bool ProcessBridge { get; set; }
    }
}
