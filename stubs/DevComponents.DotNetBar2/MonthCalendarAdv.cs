// Stand-in for DevComponents DotNetBar's DevComponents.Editors.DateTimeAdv.MonthCalendarAdv (a
// commercial calendar control no package registry serves), built on WinForms' MonthCalendar with
// only the members the reservation forms use. The style and colour objects keep what the
// designer code sets; the dates, marked dates and first day of week drive the MonthCalendar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType { None, Solid }
    public enum eColorSchemePart { None, PanelBorder, PanelBackground, PanelBackground2, BarBackground, BarDockedBorder }

    /// <summary>Background and border style of a DotNetBar element.</summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    using DevComponents.DotNetBar;

    public class DayColors
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public bool Selectable { get; set; }
        public Color TextColor { get; set; }
    }

    public class MonthCalendarColors
    {
        public DayColors Selection { get; } = new DayColors();
        public DayColors Today { get; } = new DayColors();
    }

    public class MonthCalendarAdv : MonthCalendar
    {
        DateTime displayMonth = DateTime.Today;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public MonthCalendarColors Colors { get; } = new MonthCalendarColors();
        Size daySize;

        /// <summary>Size of a day cell. MonthCalendar sizes its cells from its font, so the day height sets the
        /// font size; the font is Liberation Sans, because with DejaVu Sans Mono's MonthCalendar measures a line
        /// taller than its cells and draws no day.</summary>
        public Size DaySize
        {
            get { return daySize; }
            set { daySize = value; Font = new Font("Liberation Sans", value.Height * 0.3f); }
        }
        public bool TwoLetterDayName { get; set; }

        /// <summary>Raised when a day is clicked.</summary>
        public event EventHandler ItemClick;

        /// <summary>The month shown.</summary>
        public DateTime DisplayMonth
        {
            get { return displayMonth; }
            set { displayMonth = new DateTime(value.Year, value.Month, 1); }
        }

        /// <summary>The single selected date.</summary>
        public DateTime SelectedDate
        {
            get { return SelectionStart; }
            set { SetDate(value); displayMonth = new DateTime(value.Year, value.Month, 1); }
        }

        public new DayOfWeek FirstDayOfWeek
        {
            get { return base.FirstDayOfWeek == Day.Default ? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek : (DayOfWeek)(((int)base.FirstDayOfWeek + 1) % 7); }
            set { base.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        }

        public DateTime[] MarkedDates { get { return BoldedDates; } set { BoldedDates = value; } }
        public DateTime[] AnnuallyMarkedDates { get { return AnnuallyBoldedDates; } set { AnnuallyBoldedDates = value; } }
        public DateTime[] MonthlyMarkedDates { get { return MonthlyBoldedDates; } set { MonthlyBoldedDates = value; } }

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
            displayMonth = new DateTime(drevent.Start.Year, drevent.Start.Month, 1);
            ItemClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
