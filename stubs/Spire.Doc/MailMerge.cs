// Stand-in for Spire.Doc.Reporting's MailMerge, MergeImageFieldEventArgs and MergeImageFieldEventHandler
// (the Spire.Doc library is not available here). The merge edits the document's .docx package with DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Spire.Doc.Reporting
{
    /// <summary>
    /// Handles the merge of an image field.
    /// </summary>
    /// <param name="sender">The mail merge.</param>
    /// <param name="args">The field's value; the handler sets the image to place.</param>
    public delegate void MergeImageFieldEventHandler(object sender, MergeImageFieldEventArgs args);

    /// <summary>
    /// Data of an image field being merged: the field's value, and the image (and its size) that the handler chooses.
    /// </summary>
    public class MergeImageFieldEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for one image field.
        /// </summary>
        /// <param name="fieldValue">The data table's value for the field.</param>
        internal MergeImageFieldEventArgs(object fieldValue)
        {
            FieldValue = fieldValue;
        }

        /// <summary>
        /// The data table's value for the field (a string for text columns).
        /// </summary>
        public object FieldValue { get; }

        /// <summary>
        /// The image to place in the field; when it stays null the field is removed.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Size of the placed picture in points; when empty the image's own size is used.
        /// </summary>
        public SizeF PictureSize { get; set; }
    }

    /// <summary>
    /// Mail merge of a document: fills its MERGEFIELDs from the rows of a data table.
    /// </summary>
    public class MailMerge
    {
        /// <summary>
        /// Prefix that marks a merge field as an image field.
        /// </summary>
        private const string ImagePrefix = "Image:";

        /// <summary>
        /// Resolution at which vector images (metafiles) are drawn into the PNG.
        /// </summary>
        private const float MetafileDpi = 300f;

        /// <summary>
        /// English Metric Units per point.
        /// </summary>
        private const long EmuPerPoint = 12700;

        /// <summary>
        /// The document being merged.
        /// </summary>
        private readonly Document m_Document;

        /// <summary>
        /// Next free id for a drawing's wp:docPr.
        /// </summary>
        private uint m_NextDrawingId;

        /// <summary>
        /// Creates the mail merge of a document.
        /// </summary>
        /// <param name="document">The document to merge.</param>
        internal MailMerge(Document document)
        {
            m_Document = document;
        }

        /// <summary>
        /// Raised for each image field (a MERGEFIELD named "Image:column") with the row's value.
        /// </summary>
        public event MergeImageFieldEventHandler MergeImageField;

        /// <summary>
        /// Merges the table into the document: the body is repeated once per row, each copy in its own section (starting
        /// on a new page), and every MERGEFIELD (simple or complex) whose name is a column of the table is replaced by
        /// that row's value, or, for image fields, by the picture the MergeImageField handler gives. Other fields are
        /// left as they are.
        /// </summary>
        /// <param name="table">The data; its column names are the merge field names.</param>
        public void Execute(DataTable table)
        {
            if (table.Rows.Count == 0)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(m_Document.Package, 0, m_Document.Package.Length);
                using (WordprocessingDocument word = WordprocessingDocument.Open(stream, true))
                {
                    MainDocumentPart mainPart = word.MainDocumentPart;
                    Body body = mainPart.Document.Body;
                    m_NextDrawingId = mainPart.Document.Descendants<DW.DocProperties>()
                        .Select(p => p.Id?.Value ?? 0U).DefaultIfEmpty(0U).Max() + 1;

                    SectionProperties lastSection = body.GetFirstChild<SectionProperties>();
                    List<OpenXmlElement> template = body.ChildElements.Where(e => !(e is SectionProperties)).ToList();
                    foreach (OpenXmlElement element in template)
                    {
                        element.Remove();
                    }

                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        List<OpenXmlElement> copy = template.Select(e => e.CloneNode(true)).ToList();
                        if (i < table.Rows.Count - 1)
                        {
                            EndWithSectionBreak(copy, lastSection);
                        }
                        foreach (OpenXmlElement element in copy)
                        {
                            if (lastSection != null)
                            {
                                body.InsertBefore(element, lastSection);
                            }
                            else
                            {
                                body.AppendChild(element);
                            }
                            MergeElement(mainPart, element, table.Rows[i]);
                        }
                    }
                    mainPart.Document.Save();
                }
                m_Document.Package = stream.ToArray();
            }
        }

        /// <summary>
        /// Ends a copy of the body with a section break (next page) that repeats the document's page setup.
        /// </summary>
        /// <param name="copy">The body elements of one record.</param>
        /// <param name="lastSection">The body's own section properties, or null.</param>
        private static void EndWithSectionBreak(List<OpenXmlElement> copy, SectionProperties lastSection)
        {
            SectionProperties properties = lastSection != null
                ? (SectionProperties)lastSection.CloneNode(true)
                : new SectionProperties();
            properties.RemoveAllChildren<SectionType>();

            if (copy.Count > 0 && copy[copy.Count - 1] is Paragraph last)
            {
                ParagraphProperties paragraphProperties = last.ParagraphProperties ?? last.PrependChild(new ParagraphProperties());
                paragraphProperties.SectionProperties = properties;
            }
            else
            {
                copy.Add(new Paragraph(new ParagraphProperties(properties)));
            }
        }

        /// <summary>
        /// Merges the fields of every paragraph in a body element.
        /// </summary>
        /// <param name="mainPart">The document part (to hold pictures).</param>
        /// <param name="element">A paragraph, table or other body element.</param>
        /// <param name="row">The record.</param>
        private void MergeElement(MainDocumentPart mainPart, OpenXmlElement element, DataRow row)
        {
            List<Paragraph> paragraphs = element is Paragraph paragraph
                ? new List<Paragraph> { paragraph }
                : element.Descendants<Paragraph>().ToList();
            foreach (Paragraph p in paragraphs)
            {
                MergeSimpleFields(mainPart, p, row);
                MergeComplexFields(mainPart, p, row);
            }
        }

        /// <summary>
        /// Replaces the merge fields written as w:fldSimple.
        /// </summary>
        /// <param name="mainPart">The document part.</param>
        /// <param name="paragraph">The paragraph.</param>
        /// <param name="row">The record.</param>
        private void MergeSimpleFields(MainDocumentPart mainPart, Paragraph paragraph, DataRow row)
        {
            foreach (SimpleField field in paragraph.Descendants<SimpleField>().ToList())
            {
                List<OpenXmlElement> result = MergeField(mainPart, field.Instruction?.Value, row,
                    field.Descendants<RunProperties>().FirstOrDefault());
                if (result == null)
                {
                    continue;
                }
                foreach (OpenXmlElement run in result)
                {
                    field.InsertBeforeSelf(run);
                }
                field.Remove();
            }
        }

        /// <summary>
        /// Replaces the merge fields written as runs with w:fldChar begin / w:instrText / separate / end.
        /// </summary>
        /// <param name="mainPart">The document part.</param>
        /// <param name="paragraph">The paragraph.</param>
        /// <param name="row">The record.</param>
        private void MergeComplexFields(MainDocumentPart mainPart, Paragraph paragraph, DataRow row)
        {
            int depth = 0;
            bool inResult = false;
            StringBuilder instruction = new StringBuilder();
            List<Run> fieldRuns = new List<Run>();
            RunProperties resultProperties = null;

            foreach (Run run in paragraph.Descendants<Run>().ToList())
            {
                FieldChar fieldChar = run.GetFirstChild<FieldChar>();
                FieldCharValues? type = fieldChar?.FieldCharType?.Value;
                if (type == FieldCharValues.Begin)
                {
                    depth++;
                    if (depth == 1)
                    {
                        fieldRuns.Clear();
                        instruction.Clear();
                        inResult = false;
                        resultProperties = null;
                    }
                }
                if (depth == 0)
                {
                    continue;
                }
                fieldRuns.Add(run);

                if (type == FieldCharValues.Separate)
                {
                    inResult |= depth == 1;
                }
                else if (type == FieldCharValues.End)
                {
                    depth--;
                    if (depth == 0)
                    {
                        ReplaceComplexField(mainPart, fieldRuns, instruction.ToString(), resultProperties, row);
                    }
                }
                else if (type == null && depth == 1)
                {
                    if (!inResult)
                    {
                        foreach (FieldCode code in run.Elements<FieldCode>())
                        {
                            instruction.Append(code.Text);
                        }
                    }
                    else if (resultProperties == null)
                    {
                        resultProperties = run.RunProperties;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the runs of one complex field by its merged value, when it is a merge field of the table.
        /// </summary>
        /// <param name="mainPart">The document part.</param>
        /// <param name="fieldRuns">The field's runs, from begin to end.</param>
        /// <param name="instruction">The field code.</param>
        /// <param name="resultProperties">Formatting of the field's shown result, if any.</param>
        /// <param name="row">The record.</param>
        private void ReplaceComplexField(MainDocumentPart mainPart, List<Run> fieldRuns, string instruction,
            RunProperties resultProperties, DataRow row)
        {
            Run begin = fieldRuns[0];
            List<OpenXmlElement> result = MergeField(mainPart, instruction, row, resultProperties ?? begin.RunProperties);
            if (result == null)
            {
                return;
            }
            foreach (OpenXmlElement run in result)
            {
                begin.InsertBeforeSelf(run);
            }
            foreach (Run run in fieldRuns)
            {
                run.Remove();
            }
        }

        /// <summary>
        /// Builds the runs that replace a merge field.
        /// </summary>
        /// <param name="mainPart">The document part.</param>
        /// <param name="instruction">The field code, e.g. " MERGEFIELD lbProName \* MERGEFORMAT ".</param>
        /// <param name="row">The record.</param>
        /// <param name="properties">Formatting for the new runs, or null.</param>
        /// <returns>The runs (possibly none), or null when the field is not a merge field of the table.</returns>
        private List<OpenXmlElement> MergeField(MainDocumentPart mainPart, string instruction, DataRow row, RunProperties properties)
        {
            string name = GetMergeFieldName(instruction);
            if (name == null)
            {
                return null;
            }
            bool isImage = name.StartsWith(ImagePrefix, StringComparison.OrdinalIgnoreCase);
            if (isImage)
            {
                name = name.Substring(ImagePrefix.Length);
            }
            if (!row.Table.Columns.Contains(name))
            {
                return null;
            }
            object value = row[name];
            List<OpenXmlElement> runs = new List<OpenXmlElement>();

            if (isImage)
            {
                MergeImageFieldEventArgs args = new MergeImageFieldEventArgs(value is DBNull ? null : value);
                MergeImageField?.Invoke(this, args);
                if (args.Image != null)
                {
                    runs.Add(CreatePictureRun(mainPart, args.Image, args.PictureSize, properties));
                    args.Image.Dispose();
                }
                return runs;
            }

            string text = value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            Run textRun = new Run();
            if (properties != null)
            {
                textRun.AppendChild((RunProperties)properties.CloneNode(true));
            }
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    textRun.AppendChild(new Break());
                }
                textRun.AppendChild(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            runs.Add(textRun);
            return runs;
        }

        /// <summary>
        /// Reads the field name of a MERGEFIELD code (quoted or not).
        /// </summary>
        /// <param name="instruction">The field code.</param>
        /// <returns>The name, or null when the code is not a MERGEFIELD.</returns>
        private static string GetMergeFieldName(string instruction)
        {
            if (instruction == null)
            {
                return null;
            }
            string code = instruction.Trim();
            const string keyword = "MERGEFIELD";
            if (!code.StartsWith(keyword, StringComparison.OrdinalIgnoreCase)
                || code.Length == keyword.Length || !char.IsWhiteSpace(code[keyword.Length]))
            {
                return null;
            }
            string rest = code.Substring(keyword.Length).TrimStart();
            if (rest.StartsWith("\""))
            {
                int close = rest.IndexOf('"', 1);
                return close > 0 ? rest.Substring(1, close - 1) : rest.Substring(1);
            }
            int end = 0;
            while (end < rest.Length && !char.IsWhiteSpace(rest[end]))
            {
                end++;
            }
            return end > 0 ? rest.Substring(0, end) : null;
        }

        /// <summary>
        /// Writes an image into the package as PNG and returns a run holding it as an inline picture.
        /// </summary>
        /// <param name="mainPart">The document part.</param>
        /// <param name="image">The image.</param>
        /// <param name="pictureSize">Size in points, or empty for the image's own size.</param>
        /// <param name="properties">Formatting for the run, or null.</param>
        /// <returns>The run.</returns>
        private Run CreatePictureRun(MainDocumentPart mainPart, Image image, SizeF pictureSize, RunProperties properties)
        {
            SizeF size = pictureSize.IsEmpty
                ? new SizeF(image.Width * 72f / image.HorizontalResolution, image.Height * 72f / image.VerticalResolution)
                : pictureSize;

            ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
            using (MemoryStream png = new MemoryStream())
            {
                WritePng(image, size, png);
                png.Position = 0;
                imagePart.FeedData(png);
            }
            string relationshipId = mainPart.GetIdOfPart(imagePart);

            long cx = (long)Math.Round(size.Width * EmuPerPoint);
            long cy = (long)Math.Round(size.Height * EmuPerPoint);
            uint id = m_NextDrawingId++;
            string name = "Picture " + id.ToString(CultureInfo.InvariantCulture);

            Drawing drawing = new Drawing(
                new DW.Inline(
                    new DW.Extent() { Cx = cx, Cy = cy },
                    new DW.EffectExtent() { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                    new DW.DocProperties() { Id = id, Name = name },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                    new A.Graphic(
                        new A.GraphicData(
                            new PIC.Picture(
                                new PIC.NonVisualPictureProperties(
                                    new PIC.NonVisualDrawingProperties() { Id = 0U, Name = name + ".png" },
                                    new PIC.NonVisualPictureDrawingProperties()),
                                new PIC.BlipFill(
                                    new A.Blip() { Embed = relationshipId },
                                    new A.Stretch(new A.FillRectangle())),
                                new PIC.ShapeProperties(
                                    new A.Transform2D(
                                        new A.Offset() { X = 0L, Y = 0L },
                                        new A.Extents() { Cx = cx, Cy = cy }),
                                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                        { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                {
                    DistanceFromTop = 0U,
                    DistanceFromBottom = 0U,
                    DistanceFromLeft = 0U,
                    DistanceFromRight = 0U
                });

            Run run = new Run();
            if (properties != null)
            {
                run.AppendChild((RunProperties)properties.CloneNode(true));
            }
            run.AppendChild(drawing);
            return run;
        }

        /// <summary>
        /// Writes an image as PNG; a metafile is first drawn at the picture's size.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="size">The picture's size in points.</param>
        /// <param name="stream">Stream to write to.</param>
        private static void WritePng(Image image, SizeF size, Stream stream)
        {
            if (!(image is Metafile))
            {
                image.Save(stream, ImageFormat.Png);
                return;
            }
            int width = Math.Max(1, (int)Math.Round(size.Width * MetafileDpi / 72f));
            int height = Math.Max(1, (int)Math.Round(size.Height * MetafileDpi / 72f));
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.SetResolution(MetafileDpi, MetafileDpi);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(System.Drawing.Color.White);
                    graphics.DrawImage(image, new Rectangle(0, 0, width, height));
                }
                bitmap.Save(stream, ImageFormat.Png);
            }
        }
    }
}
