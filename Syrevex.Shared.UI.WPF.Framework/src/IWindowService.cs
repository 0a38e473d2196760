/*
 * Stack-style Push, Peek and Pop over Window objects, with Empty to test whether any remain.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework 
{
    public interface IWindowService 
    {
        bool Empty();
        Window Peek();
        Window Pop();
        void Push(Window window);
    }
}
