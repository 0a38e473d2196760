/*
 * Integer wheel built on GDSliderBase that reports thumb drags as its own bubbling routed events,
 * RangeDragStarted and RangeDragCompleted, so any ancestor element can react when a drag starts
 * and ends.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDIntWheel : GDSliderBase
    {
        public GDIntWheel()
        {
        }
        protected override void OnThumbDragStarted(DragStartedEventArgs e )
        {
            // The base handling runs first, so RangeDragStarted listeners see the state after the
            // base has processed the drag start.
            base.OnThumbDragStarted( e );
            RoutedEventArgs routedEventArgs = new RoutedEventArgs( RangeDragStartedEvent, this );
            RaiseEvent( routedEventArgs );
        }
        protected override void OnThumbDragCompleted(DragCompletedEventArgs e )
        {
            // This event is raised before the base call, so RangeDragCompleted listeners run
            // before the base finishes handling the drag end.
            RoutedEventArgs routedEventArgs = new RoutedEventArgs( RangeDragCompletedEvent, this );
            RaiseEvent( routedEventArgs );
            base.OnThumbDragCompleted( e );
        }
        public static readonly RoutedEvent RangeDragStartedEvent = EventManager.RegisterRoutedEvent( "RangeDragStarted",
            RoutingStrategy.Bubble, typeof( RoutedEventHandler ), typeof( GDIntWheel ) );

        public event RoutedEventHandler RangeDragStarted
        {
            add { AddHandler(RangeDragStartedEvent, value); }
            remove { RemoveHandler(RangeDragStartedEvent, value); }
        }
        public static readonly RoutedEvent RangeDragCompletedEvent = EventManager.RegisterRoutedEvent( "RangeDragCompleted",
            RoutingStrategy.Bubble, typeof( RoutedEventHandler ), typeof( GDIntWheel ) );

        public event RoutedEventHandler RangeDragCompleted
        {
            add { AddHandler( RangeDragCompletedEvent, value ); }
            remove { RemoveHandler( RangeDragCompletedEvent, value ); }
        }
    }
}
