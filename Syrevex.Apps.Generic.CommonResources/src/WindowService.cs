/*
 * Keeps a stack of windows seeded with the main window from the registered layout service, and
 * exposes push, pop, peek and an empty check. If that main window is not yet visible, construction
 * runs a startup task meant to show it.
 */
using System.Collections.Generic;
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;
using Framework = Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class WindowService : Framework.IWindowService
    {
        public WindowService()
        {
            ComponentManager cm = ComponentManager.GetInstance();
            Framework.ILayoutService layoutService = (Framework.ILayoutService)cm.ServicesRegistry.GetServiceFor(typeof(Framework.ILayoutService));
            // With no layout service registered, the stack starts empty.
            if (layoutService != null)
            {
                Window mainWindow = layoutService.MainWindow;
                windows_.Push(mainWindow);

                if (!mainWindow.IsVisible)
                {
                    //Show the main window and wait for it
                    ShowMainWindowStartupTask showMain = new ShowMainWindowStartupTask(false);
                    showMain.Start();
                    showMain.Execute();
                    showMain.Stop();
                }
            }
        }

        #region Private
        /// <summary>
        /// Field initializers run before the constructor body, so this stack already exists when
        /// the main window is pushed.
        /// </summary>
        private Stack<Window> windows_ = new Stack<Window>();
        #endregion

        #region Syrevex.Shared.UI.WPF.Framework.IWindowService Members

        public bool Empty()
        {
            return windows_.Count == 0;
        }

        /// <summary>
        /// Stack&lt;T&gt;.Peek and Pop throw InvalidOperationException when the stack is empty, so
        /// callers should check Empty first.
        /// </summary>
        public System.Windows.Window Peek()
        {
            return windows_.Peek();
        }

        public System.Windows.Window Pop()
        {
            return windows_.Pop();
        }

        public void Push(System.Windows.Window window)
        {
            windows_.Push(window);
        }

        #endregion
    }

}
