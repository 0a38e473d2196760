using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    /// <summary>
    /// Up/down arrows of GDLineEdit. This range steps Value by SmallChange on ComponentCommands.MoveUp
    /// and MoveDown (the line edit's wheel) and on a Click of its arrows (template parts), before
    /// that Click bubbles on to the line edit, which then compares the text.
    /// </summary>
    [TemplatePart(Name = "PART_UpArrow", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_DownArrow", Type = typeof(RepeatButton))]
    public class GDUpDownArrows : RangeBase
    {
        private RepeatButton _upArrow;
        private RepeatButton _downArrow;

        static GDUpDownArrows()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDUpDownArrows), new FrameworkPropertyMetadata(typeof(GDUpDownArrows)));
            // The line edit's values are not bounded unless the caller sets a range.
            MinimumProperty.OverrideMetadata(typeof(GDUpDownArrows), new FrameworkPropertyMetadata(-double.MaxValue));
            MaximumProperty.OverrideMetadata(typeof(GDUpDownArrows), new FrameworkPropertyMetadata(double.MaxValue));
        }

        public GDUpDownArrows()
        {
            CommandBindings.Add(new CommandBinding(ComponentCommands.MoveUp, (s, e) => Value += SmallChange));
            CommandBindings.Add(new CommandBinding(ComponentCommands.MoveDown, (s, e) => Value -= SmallChange));
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => Value += e.OriginalSource == _upArrow ? SmallChange : -SmallChange));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _upArrow = GetTemplateChild("PART_UpArrow") as RepeatButton;
            _downArrow = GetTemplateChild("PART_DownArrow") as RepeatButton;
        }

        public IDisplayValueCalculator DisplayValueCalculator { get; set; }

        public RepeatButton UpArrow
        {
            get { ApplyTemplate(); return _upArrow; }
        }

        public RepeatButton DownArrow
        {
            get { ApplyTemplate(); return _downArrow; }
        }
    }
}
