// Stand-in for the formatting classes and enumerations of the Aspose.Words library (paid licence, not used): Font,
// ParagraphFormat and PageSetup with the members that the program's report code sets. DocxWriter.cs writes them as
// WordprocessingML run, paragraph and section properties; DocxReader.cs reads them back.
namespace Aspose.Words
{
    /// <summary>
    /// Horizontal alignment of a paragraph.
    /// </summary>
    public enum ParagraphAlignment
    {
        /// <summary>
        /// Aligned to the left.
        /// </summary>
        Left,

        /// <summary>
        /// Centred.
        /// </summary>
        Center,

        /// <summary>
        /// Aligned to the right.
        /// </summary>
        Right,

        /// <summary>
        /// Justified.
        /// </summary>
        Justify
    }

    /// <summary>
    /// How <see cref="ParagraphFormat.LineSpacing"/> is read.
    /// </summary>
    public enum LineSpacingRule
    {
        /// <summary>
        /// At least that many points.
        /// </summary>
        AtLeast,

        /// <summary>
        /// A multiple of single spacing, where 12 points is one line.
        /// </summary>
        Multiple
    }

    /// <summary>
    /// Built-in styles, by identifier.
    /// </summary>
    public enum StyleIdentifier
    {
        /// <summary>
        /// The "Normal" style.
        /// </summary>
        Normal,

        /// <summary>
        /// The "Plain Text" style.
        /// </summary>
        PlainText,

        /// <summary>
        /// The "footer" style.
        /// </summary>
        Footer
    }

    /// <summary>
    /// Rule for a table row's height.
    /// </summary>
    public enum HeightRule
    {
        /// <summary>
        /// At least the given height.
        /// </summary>
        AtLeast,

        /// <summary>
        /// Exactly the given height.
        /// </summary>
        Exactly,

        /// <summary>
        /// Sized to its content.
        /// </summary>
        Auto
    }

    /// <summary>
    /// Direction of text in a table cell.
    /// </summary>
    public enum TextOrientation
    {
        /// <summary>
        /// Left to right, top to bottom.
        /// </summary>
        Horizontal
    }

    /// <summary>
    /// Page orientation.
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// Taller than wide.
        /// </summary>
        Portrait,

        /// <summary>
        /// Wider than tall.
        /// </summary>
        Landscape
    }

    /// <summary>
    /// Paper sizes.
    /// </summary>
    public enum PaperSize
    {
        /// <summary>
        /// 210 x 297 mm.
        /// </summary>
        A4,

        /// <summary>
        /// 8.5 x 11 in, the size of a new document.
        /// </summary>
        Letter
    }

    /// <summary>
    /// Page number formats.
    /// </summary>
    public enum NumberStyle
    {
        /// <summary>
        /// 1, 2, 3.
        /// </summary>
        Arabic,

        /// <summary>
        /// - 1 -, - 2 -.
        /// </summary>
        NumberInDash,

        /// <summary>
        /// I, II, III.
        /// </summary>
        UppercaseRoman,

        /// <summary>
        /// A custom format (written as plain numbers).
        /// </summary>
        Custom
    }

    /// <summary>
    /// Font of a run, style or shape. Unset values (null, 0, false) take the style's.
    /// </summary>
    public class Font
    {
        /// <summary>
        /// Font name, used for Latin and East Asian text alike.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Size in points.
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// Bold.
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Italic.
        /// </summary>
        public bool Italic { get; set; }

        internal Font Clone()
        {
            return (Font)MemberwiseClone();
        }
    }

    /// <summary>
    /// Formatting of a paragraph or paragraph style. Lengths are in points.
    /// </summary>
    public class ParagraphFormat
    {
        /// <summary>
        /// Horizontal alignment.
        /// </summary>
        public ParagraphAlignment Alignment { get; set; }

        /// <summary>
        /// The paragraph style, by built-in identifier.
        /// </summary>
        public StyleIdentifier StyleIdentifier
        {
            get
            {
                return StyleName == "Plain Text" ? StyleIdentifier.PlainText
                    : StyleName == "footer" ? StyleIdentifier.Footer : StyleIdentifier.Normal;
            }
            set
            {
                StyleName = value == StyleIdentifier.PlainText ? "Plain Text"
                    : value == StyleIdentifier.Footer ? "footer" : "Normal";
            }
        }

        /// <summary>
        /// The paragraph style, by name.
        /// </summary>
        public string StyleName { get; set; } = "Normal";

        /// <summary>
        /// How <see cref="LineSpacing"/> is read.
        /// </summary>
        public LineSpacingRule LineSpacingRule { get; set; } = LineSpacingRule.Multiple;

        /// <summary>
        /// Line spacing in points (for <see cref="LineSpacingRule.Multiple"/>, 12 is single spacing).
        /// </summary>
        public double LineSpacing { get; set; } = 12;

        /// <summary>
        /// Space before the paragraph.
        /// </summary>
        public double SpaceBefore { get; set; }

        /// <summary>
        /// Space after the paragraph.
        /// </summary>
        public double SpaceAfter { get; set; }

        /// <summary>
        /// Whether the space before is chosen automatically.
        /// </summary>
        public bool SpaceBeforeAuto { get; set; }

        /// <summary>
        /// Whether the space after is chosen automatically.
        /// </summary>
        public bool SpaceAfterAuto { get; set; }

        /// <summary>
        /// Left indent.
        /// </summary>
        public double LeftIndent { get; set; }

        /// <summary>
        /// Right indent.
        /// </summary>
        public double RightIndent { get; set; }

        /// <summary>
        /// Whether space is added between East Asian and Latin text.
        /// </summary>
        public bool AddSpaceBetweenFarEastAndAlpha { get; set; } = true;

        /// <summary>
        /// Whether space is added between East Asian text and digits.
        /// </summary>
        public bool AddSpaceBetweenFarEastAndDigit { get; set; } = true;

        internal ParagraphFormat Clone()
        {
            return (ParagraphFormat)MemberwiseClone();
        }
    }

    /// <summary>
    /// Page size, margins and page numbering of a section. Lengths are in points.
    /// </summary>
    public class PageSetup
    {
        private Orientation orientation;
        private PaperSize paperSize = PaperSize.Letter;

        /// <summary>
        /// Page width.
        /// </summary>
        internal double PageWidth { get; set; } = 612;

        /// <summary>
        /// Page height.
        /// </summary>
        internal double PageHeight { get; set; } = 792;

        /// <summary>
        /// Orientation; changing it swaps the page's width and height.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
                if ((value == Orientation.Landscape) != (PageWidth > PageHeight))
                {
                    double width = PageWidth;
                    PageWidth = PageHeight;
                    PageHeight = width;
                }
            }
        }

        /// <summary>
        /// Paper size; sets the page's width and height for the current orientation.
        /// </summary>
        public PaperSize PaperSize
        {
            get
            {
                return paperSize;
            }
            set
            {
                paperSize = value;
                PageWidth = value == PaperSize.A4 ? 595.3 : 612;
                PageHeight = value == PaperSize.A4 ? 841.9 : 792;
                Orientation = orientation;
            }
        }

        /// <summary>
        /// Top margin.
        /// </summary>
        public double TopMargin { get; set; } = 72;

        /// <summary>
        /// Left margin.
        /// </summary>
        public double LeftMargin { get; set; } = 90;

        /// <summary>
        /// Bottom margin.
        /// </summary>
        public double BottomMargin { get; set; } = 72;

        /// <summary>
        /// Right margin.
        /// </summary>
        public double RightMargin { get; set; } = 90;

        /// <summary>
        /// Distance from the top of the page to the header.
        /// </summary>
        public double HeaderDistance { get; set; } = 36;

        /// <summary>
        /// Distance from the bottom of the page to the footer.
        /// </summary>
        public double FooterDistance { get; set; } = 36;

        /// <summary>
        /// Format of page numbers.
        /// </summary>
        public NumberStyle PageNumberStyle { get; set; }

        /// <summary>
        /// First line number (line numbering is not switched on, so it is not written).
        /// </summary>
        public int LineStartingNumber { get; set; } = 1;

        /// <summary>
        /// First page number of the section.
        /// </summary>
        public int PageStartingNumber { get; set; } = 1;

        internal PageSetup Clone()
        {
            return (PageSetup)MemberwiseClone();
        }
    }
}
