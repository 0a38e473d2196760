using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// A text box that raises Search: in Instant mode once the text has rested for
    /// SearchEventTimeDelay, in Delayed mode when Enter is pressed.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        public static readonly RoutedEvent SearchEvent = EventManager.RegisterRoutedEvent(
            "Search", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchTextBox));

        private readonly DispatcherTimer _timer = new DispatcherTimer();

        public SearchTextBox()
        {
            _timer.Tick += delegate { _timer.Stop(); RaiseSearchEvent(); };
        }

        public SearchMode SearchMode { get; set; }

        public TimeSpan SearchEventTimeDelay
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        public event RoutedEventHandler Search
        {
            add { AddHandler(SearchEvent, value); }
            remove { RemoveHandler(SearchEvent, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (SearchMode == SearchMode.Instant)
            {
                // Each change restarts the delay, so a search runs once typing pauses.
                _timer.Stop();
                _timer.Start();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter && SearchMode == SearchMode.Delayed)
                RaiseSearchEvent();
            base.OnKeyDown(e);
        }

        private void RaiseSearchEvent()
        {
            RaiseEvent(new RoutedEventArgs(SearchEvent, this));
        }
    }
}
