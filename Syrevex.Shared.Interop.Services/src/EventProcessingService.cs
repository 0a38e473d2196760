/*
 * Pumps pending WPF dispatcher work on request, at most once every 50 ms. The constructor links an
 * EventRouter to a new EventServiceRegistry so that router calls reach processEvents, which runs
 * DoEvents. DoEvents queues a Background-priority callback that ends a nested dispatcher frame, so
 * work queued at higher priority runs before the frame exits. The timing fields are static and
 * shared by all instances.
 */
using System;
using System.Windows.Threading;

namespace Syrevex.Shared.Interop.Services
{
    public partial class EventServiceRegistry
    {
    }

    public class EventProcessingService : IEventProcessingService
    {
        class EventRouter : EventHandler
        {
            public delegate void ProcessEventsDelegate();
            public ProcessEventsDelegate ProcessEvents;

            public virtual void processEvents()
            {
                ProcessEvents.Invoke();
            }
        }

        public EventProcessingService()
        {
            EventServiceRegistry svcRegistry = new EventServiceRegistry();
            EventRouter eventListener = new EventRouter();
            svcRegistry.eventHandler = eventListener;

            eventListener.ProcessEvents = new EventRouter.ProcessEventsDelegate(processEvents);
            lastTime_ = DateTime.Now;
            minSpan_ = TimeSpan.FromMilliseconds(50.0);
        }

        static DateTime lastTime_;
        static TimeSpan minSpan_;
        private void processEvents()
        {
            DoEvents();
        }
        private static DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        static void DoEvents()
        {
            DateTime now = DateTime.Now;
            TimeSpan span = now.Subtract(lastTime_);
            // Runs only if at least 50 ms have passed since the last pump. With the last pump at 0
            // ms, a call at 30 ms is skipped, and one at 60 ms runs and sets lastTime_ to 60.
            if (span.CompareTo(minSpan_) >= 0)
            {
                DispatcherFrame frame = new DispatcherFrame();
                DispatcherOperation frameOperation;
                frameOperation = Dispatcher.CurrentDispatcher.BeginInvoke(
                                        DispatcherPriority.Background,
                                        exitFrameCallback, frame);
                Dispatcher.PushFrame(frame);
                // If the frame ended before the callback ran, the queued callback is aborted so it
                // does not stay in the queue.
                if (frameOperation.Status != DispatcherOperationStatus.Completed)
                {
                    frameOperation.Abort();
                }
                lastTime_ = now;
            }
        }

        static object ExitFrame(object state)
        {
            (state as DispatcherFrame).Continue = false;
            return null;
        }
    }
}
