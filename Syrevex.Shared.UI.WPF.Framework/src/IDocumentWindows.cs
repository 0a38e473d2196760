/*
 * Document windows keyed by string, where the indexer reads or assigns each one's content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework 
{
    public interface IDocumentWindows 
    {
        ContentControl this[string index] { get; set; }
        /// <summary>
        /// The same string key selects the active window and reads or sets its visibility.
        /// </summary>
        void MakeActive(string index);
        string GetActive();
        void MakeVisible(string index, Visibility visibility);
        Visibility GetVisible(string index);
    }
}
