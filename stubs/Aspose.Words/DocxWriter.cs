// Part of the stand-in for the Aspose.Words library (paid licence, not used): writes the document tree as a Word document
// (.docx content) through DocumentFormat.OpenXml: sections with page setup, headers and footers, paragraphs and runs with
// their formats, tables with widths, merges, padding and borders, pictures as inline or anchored drawings, text boxes as
// VML text boxes, and the styles.
using System.Collections.Generic;
using System.Drawing;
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
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using V = DocumentFormat.OpenXml.Vml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// Writes a <see cref="Document"/> as .docx content.
    /// </summary>
    internal sealed class DocxWriter
    {
        private readonly Document doc;
        private readonly HashSet<string> usedStyles = new HashSet<string>();
        private OpenXmlPart part;
        private uint drawingId;

        private DocxWriter(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Returns the bytes of the .docx package for <paramref name="doc"/>.
        /// </summary>
        internal static byte[] Write(Document doc)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (WordprocessingDocument package = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                {
                    new DocxWriter(doc).WriteMain(package.AddMainDocumentPart());
                }
                return stream.ToArray();
            }
        }

        private static string Twips(double points)
        {
            return ((int)System.Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);
        }

        private static long Emu(double points)
        {
            return (long)System.Math.Round(points * 12700);
        }

        private static string StyleId(string name)
        {
            return new string(name.Where(char.IsLetterOrDigit).ToArray());
        }

        private void WriteMain(MainDocumentPart main)
        {
            W.Body body = new W.Body();
            List<Section> sections = doc.ChildNodes.Items.OfType<Section>().ToList();
            for (int i = 0; i < sections.Count; i++)
            {
                part = main;
                List<OpenXmlElement> blocks = WriteBlocks(sections[i].Body);
                W.SectionProperties sectPr = WriteSectionProperties(main, sections[i]);
                if (i < sections.Count - 1)
                {
                    // A section ends with the paragraph that carries its properties.
                    W.Paragraph last = blocks.LastOrDefault() as W.Paragraph;
                    if (last == null)
                    {
                        blocks.Add(last = new W.Paragraph());
                    }
                    (last.ParagraphProperties ?? (last.ParagraphProperties = new W.ParagraphProperties())).SectionProperties = sectPr;
                    body.Append(blocks);
                }
                else
                {
                    body.Append(blocks);
                    body.Append(sectPr);
                }
            }
            // The package gets only the main document, styles, headers, footers and images,
            // whereas Aspose.Words also writes parts such as settings, the font table and document
            // properties.
            main.Document = new W.Document(body);
            main.AddNewPart<StyleDefinitionsPart>().Styles = WriteStyles();
        }

        private W.Styles WriteStyles()
        {
            W.Styles styles = new W.Styles();
            List<Style> all = doc.Styles.ToList();
            foreach (string name in usedStyles.Where(n => all.All(s => s.Name != n)))
            {
                all.Add(new Style(StyleType.Paragraph, name));
            }
            foreach (Style style in all)
            {
                bool isTable = style.Type == StyleType.Table;
                W.Style element = new W.Style
                {
                    Type = isTable ? W.StyleValues.Table : W.StyleValues.Paragraph,
                    StyleId = StyleId(style.Name),
                    Default = style.Name == "Normal" || style.Name == "Table Normal" ? true : (bool?)null
                };
                element.Append(new W.StyleName { Val = style.Name });
                // Every paragraph style other than Normal is written as based on Normal, whereas
                // Aspose.Words writes each style's own base style.
                if (!isTable && style.Name != "Normal")
                {
                    element.Append(new W.BasedOn { Val = "Normal" });
                }
                element.Append(new W.StyleParagraphProperties(ParagraphFormatElements(style.ParagraphFormat)));
                element.Append(new W.StyleRunProperties(FontElements(style.Font)));
                styles.Append(element);
            }
            return styles;
        }

        private W.SectionProperties WriteSectionProperties(MainDocumentPart main, Section section)
        {
            W.SectionProperties sectPr = new W.SectionProperties();
            HashSet<HeaderFooterType> written = new HashSet<HeaderFooterType>();
            foreach (HeaderFooter headerFooter in section.ChildNodes.Items.OfType<HeaderFooter>().Where(h => written.Add(h.HeaderFooterType)))
            {
                // Only the primary header becomes a header part; every other header or footer type
                // is written as the default footer, whereas Aspose.Words keeps first-page and
                // even-page headers and footers under their own reference types.
                if (headerFooter.HeaderFooterType == HeaderFooterType.HeaderPrimary)
                {
                    HeaderPart headerPart = main.AddNewPart<HeaderPart>();
                    part = headerPart;
                    headerPart.Header = new W.Header(EndWithParagraph(WriteBlocks(headerFooter)));
                    sectPr.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(headerPart) });
                }
                else
                {
                    FooterPart footerPart = main.AddNewPart<FooterPart>();
                    part = footerPart;
                    footerPart.Footer = new W.Footer(EndWithParagraph(WriteBlocks(headerFooter)));
                    sectPr.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(footerPart) });
                }
            }
            part = main;
            PageSetup setup = section.PageSetup;
            sectPr.Append(new W.PageSize
            {
                Width = uint.Parse(Twips(setup.PageWidth)),
                Height = uint.Parse(Twips(setup.PageHeight)),
                Orient = setup.Orientation == Orientation.Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait
            });
            sectPr.Append(new W.PageMargin
            {
                Top = int.Parse(Twips(setup.TopMargin)),
                Right = uint.Parse(Twips(setup.RightMargin)),
                Bottom = int.Parse(Twips(setup.BottomMargin)),
                Left = uint.Parse(Twips(setup.LeftMargin)),
                Header = uint.Parse(Twips(setup.HeaderDistance)),
                Footer = uint.Parse(Twips(setup.FooterDistance)),
                Gutter = 0
            });
            sectPr.Append(new W.PageNumberType
            {
                Format = setup.PageNumberStyle == NumberStyle.NumberInDash ? W.NumberFormatValues.NumberInDash
                    : setup.PageNumberStyle == NumberStyle.UppercaseRoman ? W.NumberFormatValues.UpperRoman : W.NumberFormatValues.Decimal,
                Start = setup.PageStartingNumber != 1 ? setup.PageStartingNumber : (int?)null
            });
            return sectPr;
        }

        /// <summary>
        /// Writes the block children (paragraphs and tables) of a body, header, footer, cell or text box.
        /// </summary>
        private List<OpenXmlElement> WriteBlocks(CompositeNode container)
        {
            List<OpenXmlElement> blocks = new List<OpenXmlElement>();
            foreach (Node node in container.ChildNodes.Items)
            {
                if (node is Paragraph paragraph)
                {
                    blocks.Add(WriteParagraph(paragraph));
                }
                else if (node is Table table)
                {
                    blocks.Add(WriteTable(table));
                }
            }
            return blocks;
        }

        /// <summary>
        /// Word wants cells, headers, footers and text boxes to end with a paragraph.
        /// </summary>
        private static List<OpenXmlElement> EndWithParagraph(List<OpenXmlElement> blocks)
        {
            if (!(blocks.LastOrDefault() is W.Paragraph))
            {
                blocks.Add(new W.Paragraph());
            }
            return blocks;
        }

        private static IEnumerable<OpenXmlElement> ParagraphFormatElements(ParagraphFormat format)
        {
            if (!format.AddSpaceBetweenFarEastAndAlpha)
            {
                yield return new W.AutoSpaceDE { Val = false };
            }
            if (!format.AddSpaceBetweenFarEastAndDigit)
            {
                yield return new W.AutoSpaceDN { Val = false };
            }
            bool multiple = format.LineSpacingRule == LineSpacingRule.Multiple;
            yield return new W.SpacingBetweenLines
            {
                Before = Twips(format.SpaceBefore),
                After = Twips(format.SpaceAfter),
                BeforeAutoSpacing = format.SpaceBeforeAuto ? true : (bool?)null,
                AfterAutoSpacing = format.SpaceAfterAuto ? true : (bool?)null,
                Line = multiple ? ((int)System.Math.Round(format.LineSpacing * 20)).ToString(CultureInfo.InvariantCulture) : Twips(format.LineSpacing),
                LineRule = multiple ? W.LineSpacingRuleValues.Auto : W.LineSpacingRuleValues.AtLeast
            };
            if (format.LeftIndent != 0 || format.RightIndent != 0)
            {
                yield return new W.Indentation { Left = Twips(format.LeftIndent), Right = Twips(format.RightIndent) };
            }
            if (format.Alignment != ParagraphAlignment.Left)
            {
                yield return new W.Justification
                {
                    Val = format.Alignment == ParagraphAlignment.Center ? W.JustificationValues.Center
                        : format.Alignment == ParagraphAlignment.Right ? W.JustificationValues.Right : W.JustificationValues.Both
                };
            }
        }

        private static IEnumerable<OpenXmlElement> FontElements(Font font)
        {
            if (!string.IsNullOrEmpty(font.Name))
            {
                yield return new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, EastAsia = font.Name, ComplexScript = font.Name };
            }
            if (font.Bold)
            {
                yield return new W.Bold();
            }
            if (font.Italic)
            {
                yield return new W.Italic();
            }
            if (font.Size > 0)
            {
                string halfPoints = ((int)System.Math.Round(font.Size * 2)).ToString(CultureInfo.InvariantCulture);
                yield return new W.FontSize { Val = halfPoints };
                yield return new W.FontSizeComplexScript { Val = halfPoints };
            }
        }

        private W.Paragraph WriteParagraph(Paragraph paragraph)
        {
            W.ParagraphProperties pPr = new W.ParagraphProperties();
            string styleName = paragraph.ParagraphFormat.StyleName;
            if (!string.IsNullOrEmpty(styleName) && styleName != "Normal")
            {
                usedStyles.Add(styleName);
                pPr.Append(new W.ParagraphStyleId { Val = StyleId(styleName) });
            }
            pPr.Append(ParagraphFormatElements(paragraph.ParagraphFormat));
            W.Paragraph element = new W.Paragraph(pPr);
            foreach (Node node in paragraph.ChildNodes.Items)
            {
                if (node is Run run)
                {
                    element.Append(WriteRun(run));
                }
                else if (node is Shape shape)
                {
                    OpenXmlElement content = shape.ShapeType == ShapeType.TextBox ? WriteTextBox(shape) : WritePicture(shape);
                    if (content != null)
                    {
                        element.Append(new W.Run(new W.RunProperties(FontElements(shape.Font)), content));
                    }
                }
            }
            return element;
        }

        private static W.Run WriteRun(Run run)
        {
            W.Run element = new W.Run(new W.RunProperties(FontElements(run.Font)));
            StringBuilder text = new StringBuilder();
            string value = run.Text ?? string.Empty;
            for (int i = 0; i <= value.Length; i++)
            {
                char c = i < value.Length ? value[i] : '\0';
                // Control characters other than tab, '\v' and '\n' are dropped, so a page break
                // '\f' gives nothing here, whereas Aspose.Words writes it as a page break.
                if (i < value.Length && c >= ' ')
                {
                    text.Append(c);
                    continue;
                }
                if (text.Length > 0)
                {
                    element.Append(new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                    text.Clear();
                }
                if (c == '\t')
                {
                    element.Append(new W.TabChar());
                }
                else if (c == '\v' || c == '\n')
                {
                    element.Append(new W.Break());
                }
            }
            return element;
        }

        private OpenXmlElement WritePicture(Shape shape)
        {
            if (shape.ImageData.Bytes == null)
            {
                return null;
            }
            double width = shape.Width;
            double height = shape.Height;
            if (width <= 0 || height <= 0)
            {
                SizeF size = shape.ImageData.GetSizeInPoints();
                width = width > 0 ? width : height > 0 ? height * size.Width / size.Height : size.Width;
                height = height > 0 ? height : shape.Width > 0 ? width * size.Height / size.Width : size.Height;
            }
            ImagePart imagePart = part.AddNewPart<ImagePart>(shape.ImageData.ContentType, null);
            using (MemoryStream bytes = new MemoryStream(shape.ImageData.Bytes))
            {
                imagePart.FeedData(bytes);
            }
            uint id = ++drawingId;
            A.Graphic graphic = new A.Graphic(new A.GraphicData(new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                    new PIC.NonVisualDrawingProperties { Id = 0U, Name = "Picture " + id },
                    new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(new A.Blip { Embed = part.GetIdOfPart(imagePart) }, new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                    new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = Emu(width), Cy = Emu(height) }),
                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
            { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" });
            DW.Extent extent = new DW.Extent { Cx = Emu(width), Cy = Emu(height) };
            DW.DocProperties docPr = new DW.DocProperties { Id = id, Name = "Picture " + id };
            DW.NonVisualGraphicFrameDrawingProperties framePr = new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true });
            if (shape.WrapType == WrapType.Inline)
            {
                return new W.Drawing(new DW.Inline(extent, new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                    docPr, framePr, graphic)
                {
                    DistanceFromTop = (uint)Emu(shape.DistanceTop),
                    DistanceFromBottom = (uint)Emu(shape.DistanceBottom),
                    DistanceFromLeft = (uint)Emu(shape.DistanceLeft),
                    DistanceFromRight = (uint)Emu(shape.DistanceRight)
                });
            }
            // Anchored pictures are always written with no text wrapping and a zero offset unless
            // aligned, whereas Aspose.Words writes the shape's own wrap type and its left and top
            // position.
            DW.HorizontalPosition horizontal = new DW.HorizontalPosition { RelativeFrom = DW.HorizontalRelativePositionValues.Column };
            horizontal.Append(shape.HorizontalAlignment == Drawing.HorizontalAlignment.None
                ? (OpenXmlElement)new DW.PositionOffset("0")
                : new DW.HorizontalAlignment(shape.HorizontalAlignment.ToString().ToLowerInvariant()));
            DW.VerticalPosition vertical = shape.VerticalAlignment == Drawing.VerticalAlignment.Center
                ? new DW.VerticalPosition(new DW.VerticalAlignment("center")) { RelativeFrom = DW.VerticalRelativePositionValues.Margin }
                : new DW.VerticalPosition(new DW.PositionOffset("0")) { RelativeFrom = DW.VerticalRelativePositionValues.Paragraph };
            return new W.Drawing(new DW.Anchor(new DW.SimplePosition { X = 0L, Y = 0L }, horizontal, vertical, extent,
                new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L }, new DW.WrapNone(), docPr, framePr, graphic)
            {
                DistanceFromTop = (uint)Emu(shape.DistanceTop),
                DistanceFromBottom = (uint)Emu(shape.DistanceBottom),
                DistanceFromLeft = (uint)Emu(shape.DistanceLeft),
                DistanceFromRight = (uint)Emu(shape.DistanceRight),
                SimplePos = false,
                RelativeHeight = id,
                BehindDoc = false,
                Locked = false,
                LayoutInCell = shape.IsLayoutInCell,
                AllowOverlap = true
            });
        }

        private OpenXmlElement WriteTextBox(Shape shape)
        {
            StringBuilder style = new StringBuilder();
            style.AppendFormat(CultureInfo.InvariantCulture, "position:absolute;margin-left:0;margin-top:0;width:{0:0.##}pt;height:{1:0.##}pt;z-index:{2}",
                shape.Width, shape.Height, ++drawingId);
            if (shape.HorizontalAlignment != Drawing.HorizontalAlignment.None)
            {
                style.Append(";mso-position-horizontal:").Append(shape.HorizontalAlignment.ToString().ToLowerInvariant());
            }
            style.Append(";mso-position-horizontal-relative:text");
            if (shape.VerticalAlignment == Drawing.VerticalAlignment.Center)
            {
                style.Append(";mso-position-vertical:center;mso-position-vertical-relative:margin");
            }
            else
            {
                style.Append(";mso-position-vertical-relative:text");
            }
            V.Shape element = new V.Shape
            {
                Id = "_x0000_s" + (1024 + drawingId),
                Style = style.ToString(),
                Filled = shape.Filled,
                Stroked = shape.Stroked,
                StrokeWeight = shape.StrokeWeight.ToString("0.##", CultureInfo.InvariantCulture) + "pt"
            };
            element.Append(new V.TextBox(new W.TextBoxContent(EndWithParagraph(WriteBlocks(shape)))) { Inset = "0,0,0,0" });
            return new W.Picture(element);
        }

        private W.Table WriteTable(Table table)
        {
            // Each row as its cells after horizontal merging: (first cell, width, preferred width).
            List<List<(Cell Cell, double Width, double Preferred)>> rows = new List<List<(Cell, double, double)>>();
            SortedSet<int> edges = new SortedSet<int> { 0 };
            foreach (Row row in table.ChildNodes.Items.OfType<Row>())
            {
                List<(Cell Cell, double Width, double Preferred)> cells = new List<(Cell, double, double)>();
                foreach (Cell cell in row.ChildNodes.Items.OfType<Cell>())
                {
                    CellFormat format = cell.CellFormat;
                    double width = format.Width > 0 ? format.Width : format.PreferredWidth?.Points ?? 0;
                    double preferred = format.PreferredWidth?.Points ?? format.Width;
                    if (format.HorizontalMerge == CellMerge.Previous && cells.Count > 0)
                    {
                        var first = cells[cells.Count - 1];
                        cells[cells.Count - 1] = (first.Cell, first.Width + width, first.Preferred + preferred);
                    }
                    else
                    {
                        cells.Add((cell, width, preferred));
                    }
                }
                double x = 0;
                foreach (var cell in cells)
                {
                    edges.Add(int.Parse(Twips(x += cell.Width)));
                }
                rows.Add(cells);
            }
            List<int> grid = edges.ToList();

            W.TableProperties tblPr = new W.TableProperties();
            tblPr.Append(table.PreferredWidth != null
                ? new W.TableWidth { Width = Twips(table.PreferredWidth.Points), Type = W.TableWidthUnitValues.Dxa }
                : new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto });
            if (table.Alignment == TableAlignment.Center)
            {
                tblPr.Append(new W.TableJustification { Val = W.TableRowAlignmentValues.Center });
            }
            tblPr.Append(new W.TableIndentation { Width = int.Parse(Twips(table.LeftIndent)), Type = W.TableWidthUnitValues.Dxa });
            W.BorderValues border = table.HasBorders ? W.BorderValues.Single : W.BorderValues.None;
            // All six borders share one style and a fixed width, whereas Aspose.Words writes each
            // border's own line style, width and colour.
            tblPr.Append(new W.TableBorders(
                new W.TopBorder { Val = border, Size = 4U },
                new W.LeftBorder { Val = border, Size = 4U },
                new W.BottomBorder { Val = border, Size = 4U },
                new W.RightBorder { Val = border, Size = 4U },
                new W.InsideHorizontalBorder { Val = border, Size = 4U },
                new W.InsideVerticalBorder { Val = border, Size = 4U }));
            tblPr.Append(new W.TableLayout { Type = table.AllowAutoFit ? W.TableLayoutValues.Autofit : W.TableLayoutValues.Fixed });
            tblPr.Append(new W.TableCellMarginDefault(
                new W.TopMargin { Width = Twips(table.TopPadding), Type = W.TableWidthUnitValues.Dxa },
                new W.TableCellLeftMargin { Width = short.Parse(Twips(table.LeftPadding)), Type = W.TableWidthValues.Dxa },
                new W.BottomMargin { Width = Twips(table.BottomPadding), Type = W.TableWidthUnitValues.Dxa },
                new W.TableCellRightMargin { Width = short.Parse(Twips(table.RightPadding)), Type = W.TableWidthValues.Dxa }));
            bool rowBands = (table.StyleOptions & TableStyleOptions.RowBands) != 0;
            bool columnBands = (table.StyleOptions & TableStyleOptions.ColumnBands) != 0;
            // Only the row and column band flags reach the table look; the first and last row and
            // column flags are written as off whatever the style options say, unlike Aspose.Words.
            tblPr.Append(new W.TableLook
            {
                Val = ((rowBands ? 0 : 0x200) | (columnBands ? 0 : 0x400)).ToString("X4"),
                FirstRow = false,
                LastRow = false,
                FirstColumn = false,
                LastColumn = false,
                NoHorizontalBand = !rowBands,
                NoVerticalBand = !columnBands
            });

            W.Table element = new W.Table(tblPr);
            W.TableGrid tableGrid = new W.TableGrid();
            for (int i = 1; i < grid.Count; i++)
            {
                tableGrid.Append(new W.GridColumn { Width = (grid[i] - grid[i - 1]).ToString(CultureInfo.InvariantCulture) });
            }
            element.Append(tableGrid);

            List<Row> tableRows = table.ChildNodes.Items.OfType<Row>().ToList();
            for (int r = 0; r < rows.Count; r++)
            {
                element.Append(WriteRow(tableRows[r], rows[r], grid));
            }
            return element;
        }

        private W.TableRow WriteRow(Row row, List<(Cell Cell, double Width, double Preferred)> cells, List<int> grid)
        {
            RowFormat format = row.RowFormat;
            W.TableRowProperties trPr = new W.TableRowProperties();
            if (!format.AllowBreakAcrossPages)
            {
                trPr.Append(new W.CantSplit());
            }
            if (format.HeightRule != HeightRule.Auto)
            {
                trPr.Append(new W.TableRowHeight
                {
                    Val = uint.Parse(Twips(format.Height)),
                    HeightType = format.HeightRule == HeightRule.Exactly ? W.HeightRuleValues.Exact : W.HeightRuleValues.AtLeast
                });
            }
            if (format.HeadingFormat)
            {
                trPr.Append(new W.TableHeader());
            }
            W.TableRow element = new W.TableRow(trPr);
            double x = 0;
            foreach (var cell in cells)
            {
                int start = int.Parse(Twips(x));
                int end = int.Parse(Twips(x += cell.Width));
                int span = System.Math.Max(1, grid.Count(edge => edge > start && edge <= end));
                element.Append(WriteCell(cell.Cell, cell.Preferred, span));
            }
            return element;
        }

        private W.TableCell WriteCell(Cell cell, double width, int span)
        {
            CellFormat format = cell.CellFormat;
            W.TableCellProperties tcPr = new W.TableCellProperties(new W.TableCellWidth { Width = Twips(width), Type = W.TableWidthUnitValues.Dxa });
            if (span > 1)
            {
                tcPr.Append(new W.GridSpan { Val = span });
            }
            if (format.VerticalMerge == CellMerge.First)
            {
                tcPr.Append(new W.VerticalMerge { Val = W.MergedCellValues.Restart });
            }
            else if (format.VerticalMerge == CellMerge.Previous)
            {
                tcPr.Append(new W.VerticalMerge());
            }
            if (!format.WrapText)
            {
                tcPr.Append(new W.NoWrap());
            }
            tcPr.Append(new W.TableCellMargin(
                new W.TopMargin { Width = Twips(format.TopPadding), Type = W.TableWidthUnitValues.Dxa },
                new W.LeftMargin { Width = Twips(format.LeftPadding), Type = W.TableWidthUnitValues.Dxa },
                new W.BottomMargin { Width = Twips(format.BottomPadding), Type = W.TableWidthUnitValues.Dxa },
                new W.RightMargin { Width = Twips(format.RightPadding), Type = W.TableWidthUnitValues.Dxa }));
            if (format.FitText)
            {
                tcPr.Append(new W.TableCellFitText());
            }
            // Any vertical alignment other than center is written as top, whereas Aspose.Words
            // also writes bottom alignment.
            tcPr.Append(new W.TableCellVerticalAlignment
            {
                Val = format.VerticalAlignment == CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center : W.TableVerticalAlignmentValues.Top
            });
            W.TableCell element = new W.TableCell(tcPr);
            element.Append(EndWithParagraph(WriteBlocks(cell)));
            return element;
        }
    }
}
