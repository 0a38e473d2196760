using System.Windows;

namespace EVDARIA
{
    /// <summary>
    /// Opens the main window. Started by the host as "EVDARIA.exe toAppPipe fromAppPipe ...", or alone
    /// (or with "TestUI" as the fifth argument) without a host.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
