using System.Windows;

namespace EVDARIA
{
    /// <summary>
    /// Tells, in TextArea, of a slow operation while it runs.
    /// </summary>
    public partial class SlowOpPopup : Window
    {
        public SlowOpPopup()
        {
            InitializeComponent();
        }
    }
}
