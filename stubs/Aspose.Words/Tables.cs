// Stand-in for the Aspose.Words.Tables namespace of the Aspose.Words library (paid licence, not used): Table, Row, Cell,
// RowFormat, CellFormat, PreferredWidth and the enumerations that the program's report code uses. DocxWriter.cs writes
// tables with their widths, merges, padding and borders; DocxReader.cs reads them back.
namespace Aspose.Words.Tables
{
    /// <summary>
    /// How a cell is merged with its neighbours.
    /// </summary>
    public enum CellMerge
    {
        /// <summary>
        /// Not merged.
        /// </summary>
        None,

        /// <summary>
        /// The first cell of a merged range.
        /// </summary>
        First,

        /// <summary>
        /// Merged into the previous cell.
        /// </summary>
        Previous
    }

    /// <summary>
    /// Vertical alignment of a cell's content.
    /// </summary>
    public enum CellVerticalAlignment
    {
        /// <summary>
        /// At the top.
        /// </summary>
        Top,

        /// <summary>
        /// Centred.
        /// </summary>
        Center
    }

    /// <summary>
    /// Horizontal alignment of a table on the page.
    /// </summary>
    public enum TableAlignment
    {
        /// <summary>
        /// At the left margin.
        /// </summary>
        Left,

        /// <summary>
        /// Centred.
        /// </summary>
        Center
    }

    /// <summary>
    /// Which parts of a table style apply.
    /// </summary>
    [System.Flags]
    public enum TableStyleOptions
    {
        /// <summary>
        /// Banded rows.
        /// </summary>
        RowBands = 1,

        /// <summary>
        /// Banded columns.
        /// </summary>
        ColumnBands = 2
    }

    /// <summary>
    /// A preferred width.
    /// </summary>
    public sealed class PreferredWidth
    {
        private PreferredWidth(double points)
        {
            Points = points;
        }

        internal double Points { get; }

        /// <summary>
        /// A width in points.
        /// </summary>
        public static PreferredWidth FromPoints(double points)
        {
            return new PreferredWidth(points);
        }
    }

    /// <summary>
    /// A table: rows of cells. A new table has single borders until <see cref="ClearBorders"/> is called. Lengths are in points.
    /// </summary>
    public class Table : CompositeNode
    {
        /// <summary>
        /// Creates an empty table.
        /// </summary>
        public Table(Document doc) : base(doc)
        {
        }

        internal bool HasBorders { get; set; } = true;

        /// <summary>
        /// The rows of the table.
        /// </summary>
        public NodeCollection Rows
        {
            get { return ChildNodes; }
        }

        /// <summary>
        /// Indent from the left margin.
        /// </summary>
        public double LeftIndent { get; set; }

        /// <summary>
        /// Preferred width of the table; null for automatic.
        /// </summary>
        public PreferredWidth PreferredWidth { get; set; }

        /// <summary>
        /// Which parts of the table style apply.
        /// </summary>
        public TableStyleOptions StyleOptions { get; set; } = TableStyleOptions.RowBands;

        /// <summary>
        /// Alignment of the table on the page.
        /// </summary>
        public TableAlignment Alignment { get; set; }

        /// <summary>
        /// Whether columns may resize to their content.
        /// </summary>
        public bool AllowAutoFit { get; set; } = true;

        /// <summary>
        /// Default top padding of the cells.
        /// </summary>
        public double TopPadding { get; set; }

        /// <summary>
        /// Default bottom padding of the cells.
        /// </summary>
        public double BottomPadding { get; set; }

        /// <summary>
        /// Default left padding of the cells.
        /// </summary>
        public double LeftPadding { get; set; } = 5.4;

        /// <summary>
        /// Default right padding of the cells.
        /// </summary>
        public double RightPadding { get; set; } = 5.4;

        /// <summary>
        /// Removes all borders of the table and its cells.
        /// </summary>
        public void ClearBorders()
        {
            HasBorders = false;
        }
    }

    /// <summary>
    /// A table row.
    /// </summary>
    public class Row : CompositeNode
    {
        /// <summary>
        /// Creates an empty row.
        /// </summary>
        public Row(Document doc) : base(doc)
        {
            RowFormat = new RowFormat();
        }

        /// <summary>
        /// Formatting of the row.
        /// </summary>
        public RowFormat RowFormat { get; private set; }

        /// <summary>
        /// The cells of the row.
        /// </summary>
        public NodeCollection Cells
        {
            get { return ChildNodes; }
        }

        internal override Node CloneNode()
        {
            Row copy = (Row)base.CloneNode();
            copy.RowFormat = RowFormat.Clone();
            return copy;
        }
    }

    /// <summary>
    /// A table cell: paragraphs and tables.
    /// </summary>
    public class Cell : CompositeNode
    {
        /// <summary>
        /// Creates an empty cell.
        /// </summary>
        public Cell(Document doc) : base(doc)
        {
            CellFormat = new CellFormat();
        }

        /// <summary>
        /// Formatting of the cell.
        /// </summary>
        public CellFormat CellFormat { get; private set; }

        internal override Node CloneNode()
        {
            Cell copy = (Cell)base.CloneNode();
            copy.CellFormat = CellFormat.Clone();
            return copy;
        }
    }

    /// <summary>
    /// Formatting of a table row. Lengths are in points.
    /// </summary>
    public class RowFormat
    {
        /// <summary>
        /// Height of the row.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// How <see cref="Height"/> is read.
        /// </summary>
        public HeightRule HeightRule { get; set; } = HeightRule.Auto;

        /// <summary>
        /// Whether the row may break across pages.
        /// </summary>
        public bool AllowBreakAcrossPages { get; set; } = true;

        /// <summary>
        /// Whether the row repeats as a heading on each page.
        /// </summary>
        public bool HeadingFormat { get; set; }

        internal RowFormat Clone()
        {
            return (RowFormat)MemberwiseClone();
        }
    }

    /// <summary>
    /// Formatting of a table cell. Lengths are in points.
    /// </summary>
    public class CellFormat
    {
        /// <summary>
        /// Width of the cell.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Preferred width of the cell; null to use <see cref="Width"/>.
        /// </summary>
        public PreferredWidth PreferredWidth { get; set; }

        /// <summary>
        /// Left padding.
        /// </summary>
        public double LeftPadding { get; set; } = 5.4;

        /// <summary>
        /// Right padding.
        /// </summary>
        public double RightPadding { get; set; } = 5.4;

        /// <summary>
        /// Top padding.
        /// </summary>
        public double TopPadding { get; set; }

        /// <summary>
        /// Bottom padding.
        /// </summary>
        public double BottomPadding { get; set; }

        /// <summary>
        /// Direction of the text.
        /// </summary>
        public TextOrientation Orientation { get; set; }

        /// <summary>
        /// Vertical alignment of the content.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Whether text wraps in the cell.
        /// </summary>
        public bool WrapText { get; set; } = true;

        /// <summary>
        /// Whether text is squeezed to fit the cell.
        /// </summary>
        public bool FitText { get; set; }

        /// <summary>
        /// Horizontal merge with the neighbouring cells.
        /// </summary>
        public CellMerge HorizontalMerge { get; set; }

        /// <summary>
        /// Vertical merge with the cells above and below.
        /// </summary>
        public CellMerge VerticalMerge { get; set; }

        internal CellFormat Clone()
        {
            return (CellFormat)MemberwiseClone();
        }
    }
}
