/*
 * Optional hook that MainWindow's constructor calls with itself once its components are
 * initialized.
 */
namespace Syrevex.Shared.UI.WPF.Framework
{
    public interface IAppCustomizationService
    {
        void CustomizeApp(MainWindow mainWindow);
    }
}
