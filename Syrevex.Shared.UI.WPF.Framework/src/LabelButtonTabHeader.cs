using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework
{
    /// <summary>
    /// A tab header: a label and a delete button named btnDelete, on whose click
    /// TabsManagerService closes the tab that holds this header.
    /// </summary>
    public class LabelButtonTabHeader : StackPanel
    {
        public LabelButtonTabHeader(object label)
        {
            Orientation = Orientation.Horizontal;

            Label text = new Label();
            text.Content = label;
            Children.Add(text);

            Button btnDelete = new Button();
            btnDelete.Name = "btnDelete";
            btnDelete.Content = "x";
            Children.Add(btnDelete);
        }
    }
}
