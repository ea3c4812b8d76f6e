// Stand-in for Stimulsoft Reports (namespace Stimulsoft.Report.Components): the page, text
// components, margins and expressions of a report, kept as plain values; nothing is drawn.
// Only the members that the callers use are present.
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Stimulsoft.Report.Components
{
    public class StiComponent
    {
        public StiComponent(string name) { Name = name; }
        public string Name { get; }
    }

    public class StiSimpleText : StiComponent
    {
        public StiSimpleText(string name) : base(name) { }
        public string Text { get; set; }
    }

    public class StiText : StiSimpleText
    {
        public StiText(string name) : base(name) { }
    }

    public class StiExpression
    {
        public string Value { get; set; }
    }

    public class StiMargins
    {
        public StiMargins() { }
        public StiMargins(double left, double right, double top, double bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class StiPage
    {
        public StiPage(string name) { Name = name; }
        public string Name { get; }
        public double Width { get; set; }
        public double Height { get; set; }
        public PaperKind PaperSize { get; set; }
        public int NumberOfCopies { get; set; } = 1;
        public StiMargins Margins { get; set; } = new StiMargins();
        public List<StiComponent> Components { get; } = new List<StiComponent>();
    }
}
