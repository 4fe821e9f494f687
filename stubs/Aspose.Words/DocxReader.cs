// Part of the stand-in for the Aspose.Words library (paid licence, not used): reads a Word document (.docx content) into
// the document tree through DocumentFormat.OpenXml: sections with their page setup, headers and footers, paragraphs with
// their format and style, runs with their font, pictures, tables with rows, cells, widths and merges, and the style names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// Reads .docx content into a <see cref="Document"/>.
    /// </summary>
    internal sealed class DocxReader
    {
        private readonly Document doc;
        private readonly Dictionary<string, string> styleNames = new Dictionary<string, string>();
        private OpenXmlPart part;

        private DocxReader(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Fills the empty document <paramref name="doc"/> from the file <paramref name="fileName"/>.
        /// </summary>
        internal static void Read(Document doc, string fileName)
        {
            using (WordprocessingDocument package = WordprocessingDocument.Open(fileName, false))
            {
                new DocxReader(doc).ReadMain(package.MainDocumentPart);
            }
        }

        private static double Points(string twips)
        {
            double value;
            return double.TryParse(twips, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value / 20 : 0;
        }

        private void ReadMain(MainDocumentPart main)
        {
            foreach (W.Style style in main.StyleDefinitionsPart?.Styles?.Elements<W.Style>() ?? Enumerable.Empty<W.Style>())
            {
                string name = style.StyleName?.Val?.Value ?? style.StyleId?.Value;
                if (name != null && (style.Type == null || style.Type.Value == W.StyleValues.Paragraph || style.Type.Value == W.StyleValues.Table))
                {
                    styleNames[style.StyleId?.Value ?? name] = name;
                    doc.Styles.Add(style.Type != null && style.Type.Value == W.StyleValues.Table ? StyleType.Table : StyleType.Paragraph, name);
                }
            }
            part = main;
            Section section = NewSection();
            foreach (OpenXmlElement element in Blocks(main.Document.Body.ChildElements))
            {
                if (element is W.SectionProperties finalProperties)
                {
                    ReadSectionProperties(main, section, finalProperties);
                    continue;
                }
                ReadBlock(element, section.Body);
                W.SectionProperties properties = (element as W.Paragraph)?.ParagraphProperties?.SectionProperties;
                if (properties != null)
                {
                    ReadSectionProperties(main, section, properties);
                    section = NewSection();
                }
            }
        }

        private Section NewSection()
        {
            Section section = new Section(doc);
            section.ChildNodes.Add(new Body(doc));
            doc.ChildNodes.Add(section);
            return section;
        }

        /// <summary>
        /// The block elements, with content controls opened up.
        /// </summary>
        private static IEnumerable<OpenXmlElement> Blocks(IEnumerable<OpenXmlElement> elements)
        {
            foreach (OpenXmlElement element in elements)
            {
                // Block-level content controls are flattened into their contents, whereas
                // Aspose.Words keeps them as structured document tag nodes.
                if (element is W.SdtBlock sdt)
                {
                    foreach (OpenXmlElement inner in Blocks(sdt.SdtContentBlock?.ChildElements ?? Enumerable.Empty<OpenXmlElement>()))
                    {
                        yield return inner;
                    }
                }
                else
                {
                    yield return element;
                }
            }
        }

        private void ReadBlocks(IEnumerable<OpenXmlElement> elements, CompositeNode container)
        {
            foreach (OpenXmlElement element in Blocks(elements))
            {
                ReadBlock(element, container);
            }
        }

        private void ReadBlock(OpenXmlElement element, CompositeNode container)
        {
            if (element is W.Paragraph paragraph)
            {
                container.ChildNodes.Add(ReadParagraph(paragraph));
            }
            else if (element is W.Table table)
            {
                container.ChildNodes.Add(ReadTable(table));
            }
        }

        private void ReadSectionProperties(MainDocumentPart main, Section section, W.SectionProperties properties)
        {
            PageSetup setup = section.PageSetup;
            W.PageSize size = properties.GetFirstChild<W.PageSize>();
            if (size != null)
            {
                setup.PageWidth = (size.Width?.Value ?? 12240) / 20.0;
                setup.PageHeight = (size.Height?.Value ?? 15840) / 20.0;
                setup.Orientation = setup.PageWidth > setup.PageHeight ? Orientation.Landscape : Orientation.Portrait;
            }
            W.PageMargin margin = properties.GetFirstChild<W.PageMargin>();
            if (margin != null)
            {
                setup.TopMargin = (margin.Top?.Value ?? 1440) / 20.0;
                setup.BottomMargin = (margin.Bottom?.Value ?? 1440) / 20.0;
                setup.LeftMargin = (margin.Left?.Value ?? 1800) / 20.0;
                setup.RightMargin = (margin.Right?.Value ?? 1800) / 20.0;
                setup.HeaderDistance = (margin.Header?.Value ?? 720) / 20.0;
                setup.FooterDistance = (margin.Footer?.Value ?? 720) / 20.0;
            }
            W.PageNumberType numbering = properties.GetFirstChild<W.PageNumberType>();
            if (numbering != null)
            {
                W.NumberFormatValues? format = numbering.Format?.Value;
                setup.PageNumberStyle = format == W.NumberFormatValues.NumberInDash ? NumberStyle.NumberInDash
                    : format == W.NumberFormatValues.UpperRoman ? NumberStyle.UppercaseRoman : NumberStyle.Arabic;
                setup.PageStartingNumber = numbering.Start?.Value ?? 1;
            }
            foreach (W.HeaderFooterReferenceType reference in properties.Elements<W.HeaderFooterReferenceType>())
            {
                // Only default header and footer references are read; first-page and even-page
                // ones are skipped, whereas Aspose.Words loads them as their own header and footer
                // types.
                if (reference.Type != null && reference.Type.Value != W.HeaderFooterValues.Default)
                {
                    continue;
                }
                OpenXmlPart headerFooterPart = main.GetPartById(reference.Id);
                bool isHeader = headerFooterPart is HeaderPart;
                HeaderFooter headerFooter = new HeaderFooter(doc, isHeader ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary);
                part = headerFooterPart;
                ReadBlocks(headerFooterPart.RootElement.ChildElements, headerFooter);
                part = main;
                section.ChildNodes.Add(headerFooter);
            }
        }

        private Paragraph ReadParagraph(W.Paragraph element)
        {
            Paragraph paragraph = new Paragraph(doc);
            ParagraphFormat format = paragraph.ParagraphFormat;
            // Only direct paragraph formatting is read, whereas Aspose.Words reports paragraph
            // format values inherited from the style when they are not set directly.
            W.ParagraphProperties pPr = element.ParagraphProperties;
            string styleId = pPr?.ParagraphStyleId?.Val?.Value;
            if (styleId != null)
            {
                string name;
                format.StyleName = styleNames.TryGetValue(styleId, out name) ? name : styleId;
            }
            W.JustificationValues? justification = pPr?.Justification?.Val?.Value;
            if (justification != null)
            {
                format.Alignment = justification == W.JustificationValues.Center ? ParagraphAlignment.Center
                    : justification == W.JustificationValues.Right || justification == W.JustificationValues.End ? ParagraphAlignment.Right
                    : justification == W.JustificationValues.Both ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
            }
            W.SpacingBetweenLines spacing = pPr?.SpacingBetweenLines;
            if (spacing != null)
            {
                format.SpaceBefore = Points(spacing.Before?.Value);
                format.SpaceAfter = Points(spacing.After?.Value);
                format.SpaceBeforeAuto = spacing.BeforeAutoSpacing?.Value ?? false;
                format.SpaceAfterAuto = spacing.AfterAutoSpacing?.Value ?? false;
                if (spacing.Line != null)
                {
                    bool atLeast = spacing.LineRule != null && spacing.LineRule.Value != W.LineSpacingRuleValues.Auto;
                    format.LineSpacingRule = atLeast ? LineSpacingRule.AtLeast : LineSpacingRule.Multiple;
                    format.LineSpacing = Points(spacing.Line.Value);
                }
            }
            W.Indentation indentation = pPr?.Indentation;
            if (indentation != null)
            {
                format.LeftIndent = Points(indentation.Left?.Value ?? indentation.Start?.Value);
                format.RightIndent = Points(indentation.Right?.Value ?? indentation.End?.Value);
            }
            format.AddSpaceBetweenFarEastAndAlpha = pPr?.AutoSpaceDE?.Val?.Value ?? true;
            format.AddSpaceBetweenFarEastAndDigit = pPr?.AutoSpaceDN?.Val?.Value ?? true;

            // Runs, also inside hyperlinks, fields and content controls, but not those of text boxes.
            foreach (W.Run run in element.Descendants<W.Run>().Where(r => r.Ancestors<W.Paragraph>().First() == element))
            {
                ReadRun(run, paragraph);
            }
            return paragraph;
        }

        private void ReadRun(W.Run element, Paragraph paragraph)
        {
            Run run = new Run(doc);
            W.RunProperties rPr = element.RunProperties;
            if (rPr != null)
            {
                // Font name and size come only from direct run formatting: with no name the stub
                // leaves null and with no size it sets 0, whereas Aspose.Words reports the values
                // inherited from styles and document defaults.
                run.Font.Name = rPr.RunFonts?.Ascii?.Value ?? rPr.RunFonts?.EastAsia?.Value ?? rPr.RunFonts?.HighAnsi?.Value;
                double halfPoints;
                run.Font.Size = double.TryParse(rPr.FontSize?.Val?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out halfPoints) ? halfPoints / 2 : 0;
                run.Font.Bold = rPr.Bold != null && (rPr.Bold.Val?.Value ?? true);
                run.Font.Italic = rPr.Italic != null && (rPr.Italic.Val?.Value ?? true);
            }
            StringBuilder text = new StringBuilder();
            foreach (OpenXmlElement child in element.ChildElements)
            {
                if (child is W.Text t)
                {
                    text.Append(t.Text);
                }
                else if (child is W.TabChar)
                {
                    text.Append('\t');
                }
                else if (child is W.Break || child is W.CarriageReturn)
                {
                    // Every break, page breaks included, becomes a line break here, whereas
                    // Aspose.Words gives '\f' for a page break.
                    text.Append('\v');
                }
                else if (child is W.Drawing drawing)
                {
                    Shape shape = ReadPicture(drawing);
                    if (shape != null)
                    {
                        paragraph.ChildNodes.Add(shape);
                    }
                }
            }
            if (text.Length > 0)
            {
                run.Text = text.ToString();
                paragraph.ChildNodes.Add(run);
            }
        }

        private Shape ReadPicture(W.Drawing drawing)
        {
            string id = drawing.Descendants<A.Blip>().FirstOrDefault()?.Embed?.Value;
            ImagePart imagePart = id != null ? part.GetPartById(id) as ImagePart : null;
            // Drawings without an embedded image, such as linked pictures or drawn shapes, are
            // dropped, whereas Aspose.Words keeps them as shape nodes.
            if (imagePart == null)
            {
                return null;
            }
            Shape shape = new Shape(doc, ShapeType.Image);
            using (Stream stream = imagePart.GetStream())
            {
                shape.ImageData.SetImage(stream);
            }
            DW.Extent extent = drawing.Descendants<DW.Extent>().FirstOrDefault();
            shape.Width = (extent?.Cx?.Value ?? 0) / 12700.0;
            shape.Height = (extent?.Cy?.Value ?? 0) / 12700.0;
            shape.WrapType = drawing.Inline != null ? WrapType.Inline : WrapType.None;
            return shape;
        }

        private Table ReadTable(W.Table element)
        {
            Table table = new Table(doc);
            W.TableProperties tblPr = element.GetFirstChild<W.TableProperties>();
            W.TableWidth width = tblPr?.TableWidth;
            if (width != null && width.Type != null && width.Type.Value == W.TableWidthUnitValues.Dxa)
            {
                table.PreferredWidth = PreferredWidth.FromPoints(Points(width.Width?.Value));
            }
            W.TableRowAlignmentValues? alignment = tblPr?.TableJustification?.Val?.Value;
            table.Alignment = alignment == W.TableRowAlignmentValues.Center ? TableAlignment.Center : TableAlignment.Left;
            table.LeftIndent = (tblPr?.TableIndentation?.Width?.Value ?? 0) / 20.0;
            W.TableBorders borders = tblPr?.TableBorders;
            if (borders != null)
            {
                table.HasBorders = borders.ChildElements.OfType<W.BorderType>()
                    .Any(b => b.Val != null && b.Val.Value != W.BorderValues.None && b.Val.Value != W.BorderValues.Nil);
            }
            table.AllowAutoFit = tblPr?.TableLayout?.Type?.Value != W.TableLayoutValues.Fixed;

            List<double> grid = element.GetFirstChild<W.TableGrid>()?.Elements<W.GridColumn>().Select(c => Points(c.Width?.Value)).ToList()
                ?? new List<double>();
            foreach (W.TableRow rowElement in element.Elements<W.TableRow>())
            {
                Row row = new Row(doc);
                W.TableRowHeight height = rowElement.TableRowProperties?.GetFirstChild<W.TableRowHeight>();
                if (height != null)
                {
                    row.RowFormat.Height = (height.Val?.Value ?? 0) / 20.0;
                    row.RowFormat.HeightRule = height.HeightType != null && height.HeightType.Value == W.HeightRuleValues.Exact ? HeightRule.Exactly
                        : height.HeightType != null && height.HeightType.Value == W.HeightRuleValues.Auto ? HeightRule.Auto : HeightRule.AtLeast;
                }
                row.RowFormat.AllowBreakAcrossPages = rowElement.TableRowProperties?.GetFirstChild<W.CantSplit>() == null;
                row.RowFormat.HeadingFormat = rowElement.TableRowProperties?.GetFirstChild<W.TableHeader>() != null;
                int column = 0;
                foreach (W.TableCell cellElement in rowElement.Elements<W.TableCell>())
                {
                    row.ChildNodes.Add(ReadCell(cellElement, grid, ref column));
                }
                table.ChildNodes.Add(row);
            }
            return table;
        }

        private Cell ReadCell(W.TableCell element, List<double> grid, ref int column)
        {
            Cell cell = new Cell(doc);
            CellFormat format = cell.CellFormat;
            W.TableCellProperties tcPr = element.TableCellProperties;
            int span = tcPr?.GridSpan?.Val?.Value ?? 1;
            W.TableCellWidth width = tcPr?.TableCellWidth;
            format.Width = width != null && width.Type != null && width.Type.Value == W.TableWidthUnitValues.Dxa
                ? Points(width.Width?.Value)
                : grid.Skip(column).Take(span).Sum();
            format.PreferredWidth = PreferredWidth.FromPoints(format.Width);
            column += span;
            W.VerticalMerge merge = tcPr?.VerticalMerge;
            if (merge != null)
            {
                format.VerticalMerge = merge.Val != null && merge.Val.Value == W.MergedCellValues.Restart ? CellMerge.First : CellMerge.Previous;
            }
            W.TableVerticalAlignmentValues? alignment = tcPr?.TableCellVerticalAlignment?.Val?.Value;
            format.VerticalAlignment = alignment == W.TableVerticalAlignmentValues.Center ? CellVerticalAlignment.Center : CellVerticalAlignment.Top;
            format.WrapText = tcPr?.NoWrap == null;
            format.FitText = tcPr?.TableCellFitText != null;
            W.TableCellMargin margin = tcPr?.TableCellMargin;
            if (margin != null)
            {
                format.TopPadding = Points(margin.TopMargin?.Width?.Value);
                format.BottomPadding = Points(margin.BottomMargin?.Width?.Value);
                format.LeftPadding = Points(margin.LeftMargin?.Width?.Value ?? margin.StartMargin?.Width?.Value);
                format.RightPadding = Points(margin.RightMargin?.Width?.Value ?? margin.EndMargin?.Width?.Value);
            }
            ReadBlocks(element.ChildElements, cell);
            return cell;
        }
    }
}
