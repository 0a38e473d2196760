namespace Syrevex.Shared.Interop.Services.WpfGui
{
    /// <summary>
    /// The host's information dialog: shows a message and waits until the user has acknowledged it.
    /// </summary>
    public interface IGuiInfoDlgService
    {
        void postAndWait(string prompt, string caption);
    }

    public class GuiInfoDlgService : IGuiInfoDlgService
    {
        public void postAndWait(string prompt, string caption)
        {
            System.Windows.Forms.MessageBox.Show(prompt, caption, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }
    }
}
