// Stand-in for Microsoft.Office.Interop.Excel (the Excel host program's interop types): plain objects
// that let the calling code run; nothing is shown and no spreadsheet is written.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }

    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public enum XlDVType { xlValidateList = 3 }

    public enum XlDVAlertStyle { xlValidAlertStop = 1, xlValidAlertWarning = 2, xlValidAlertInformation = 3 }

    public enum XlFormatConditionOperator { xlBetween = 1 }

    public class Application
    {
        public bool Visible { get; set; }
        public XlWindowState WindowState { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void SaveAs(object Filename)
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet worksheet = new Worksheet();

        /// <summary>
        /// Any index returns the one shared worksheet, unlike Excel, which selects the sheet by
        /// index.
        /// </summary>
        public Worksheet this[object Index]
        {
            get { return worksheet; }
        }
    }

    public class Worksheet
    {
        public Range Range { get; } = new Range();
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        public object Value { get; set; }
        public Validation Validation { get; } = new Validation();

        public Range this[object Cell1, object Cell2 = null]
        {
            // Every access returns a new empty Range, so a value written through it cannot be read
            // back, unlike Excel.
            get { return new Range(); }
        }
    }

    public class Validation
    {
        public bool IgnoreBlank { get; set; }
        public bool InCellDropdown { get; set; }

        public void Delete()
        {
        }

        public void Add(XlDVType Type, object AlertStyle = null, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
        }
    }
}
