/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public sealed partial class App : System.Windows.Application
{

    #region Private Fields
    static private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    #endregion

    #region Application Events
    /// <summary>
    /// Startup event.
    /// </summary>
    /// <param name="e">Eventargs.</param>
    protected override void OnStartup(System.Windows.StartupEventArgs e)
    {
        // configure log4net before anything else - there can always be some leftover logging events
        log4net.Config.XmlConfigurator.Configure();

        // Logging is configured before the base startup runs, so events raised during startup
        // already reach the configured appenders.
        base.OnStartup(e);
    }
    #endregion
}
