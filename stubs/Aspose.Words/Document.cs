// Stand-in for Document, DocumentBuilder, Style, StyleCollection and SaveFormat of the Aspose.Words library (paid licence,
// not used), with the members that the program's report code calls. Saving as Doc, Docx, Dot or Dotm writes a real Word
// document (.docx content, whatever the extension) through DocumentFormat.OpenXml; the other formats are rendered by the
// plain stand-in in Rendering.cs.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    /// <summary>
    /// Formats a document can be saved in.
    /// </summary>
    public enum SaveFormat
    {
        /// <summary>
        /// Word document (written as .docx content).
        /// </summary>
        Doc,

        /// <summary>
        /// Word document.
        /// </summary>
        Docx,

        /// <summary>
        /// Word template (written as .docx content).
        /// </summary>
        Dot,

        /// <summary>
        /// Word macro-enabled template (written as .docx content).
        /// </summary>
        Dotm,

        /// <summary>
        /// Page image, EMF.
        /// </summary>
        Emf,

        /// <summary>
        /// Page image, PNG.
        /// </summary>
        Png,

        /// <summary>
        /// XPS.
        /// </summary>
        Xps,

        /// <summary>
        /// PDF.
        /// </summary>
        Pdf
    }

    /// <summary>
    /// Kinds of style.
    /// </summary>
    public enum StyleType
    {
        /// <summary>
        /// Paragraph style.
        /// </summary>
        Paragraph,

        /// <summary>
        /// Table style.
        /// </summary>
        Table
    }

    /// <summary>
    /// A Word document: a tree of sections, and its styles.
    /// </summary>
    public partial class Document : CompositeNode
    {
        /// <summary>
        /// Creates a document with one section holding one empty paragraph, and the styles "Normal" and "Table Normal".
        /// </summary>
        public Document() : base(null)
        {
            Document = this;
            Sections = new SectionCollection(this);
            Styles = new StyleCollection();
            Style normal = Styles.Add(StyleType.Paragraph, "Normal");
            normal.Font.Name = "Times New Roman";
            normal.Font.Size = 12;
            Styles.Add(StyleType.Table, "Table Normal");
            Section section = new Section(this);
            Body body = new Body(this);
            body.ChildNodes.Add(new Paragraph(this));
            section.ChildNodes.Add(body);
            ChildNodes.Add(section);
        }

        /// <summary>
        /// Reads a Word document (.docx content).
        /// </summary>
        public Document(string fileName) : base(null)
        {
            Document = this;
            Sections = new SectionCollection(this);
            Styles = new StyleCollection();
            DocxReader.Read(this, fileName);
        }

        /// <summary>
        /// The sections of the document.
        /// </summary>
        public SectionCollection Sections { get; }

        /// <summary>
        /// The styles of the document.
        /// </summary>
        public StyleCollection Styles { get; }

        /// <summary>
        /// Saves the document to a file in the given format.
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            Save(fileName, saveFormat == SaveFormat.Xps ? new XpsSaveOptions(saveFormat)
                : saveFormat == SaveFormat.Pdf ? new PdfSaveOptions()
                : saveFormat == SaveFormat.Emf || saveFormat == SaveFormat.Png ? new ImageSaveOptions(saveFormat)
                : (SaveOptions)new DocSaveOptions(saveFormat));
        }

        /// <summary>
        /// Saves the document to a file with the given options.
        /// </summary>
        public void Save(string fileName, SaveOptions saveOptions)
        {
            File.WriteAllBytes(fileName, ToBytes(saveOptions));
        }

        /// <summary>
        /// Saves the document to a stream with the given options; the stream is left open.
        /// </summary>
        public void Save(Stream stream, SaveOptions saveOptions)
        {
            byte[] bytes = ToBytes(saveOptions);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Removes unused styles and lists; this model keeps nothing that needs it, so it does nothing.
        /// </summary>
        public void Cleanup()
        {
        }

        private byte[] ToBytes(SaveOptions saveOptions)
        {
            switch (saveOptions.SaveFormat)
            {
                case SaveFormat.Doc:
                case SaveFormat.Docx:
                case SaveFormat.Dot:
                case SaveFormat.Dotm:
                    return DocxWriter.Write(this);
                default:
                    return Render(saveOptions);
            }
        }
    }

    /// <summary>
    /// Builds a document; here it gives access to the current section and paragraph.
    /// </summary>
    public class DocumentBuilder
    {
        private int sectionIndex;

        /// <summary>
        /// Creates a builder positioned at the start of the document.
        /// </summary>
        public DocumentBuilder(Document doc)
        {
            Document = doc;
        }

        /// <summary>
        /// The document being built.
        /// </summary>
        public Document Document { get; }

        /// <summary>
        /// The section the builder is in.
        /// </summary>
        public Section CurrentSection
        {
            get { return Document.Sections[sectionIndex]; }
        }

        /// <summary>
        /// Page setup of the current section.
        /// </summary>
        public PageSetup PageSetup
        {
            get { return CurrentSection.PageSetup; }
        }

        /// <summary>
        /// Format of the current paragraph: the first paragraph of the current section's body.
        /// </summary>
        public ParagraphFormat ParagraphFormat
        {
            get
            {
                Paragraph paragraph = CurrentSection.Body?.ChildNodes.Items.OfType<Paragraph>().FirstOrDefault();
                return paragraph != null ? paragraph.ParagraphFormat : new ParagraphFormat();
            }
        }

        /// <summary>
        /// Moves to the start of the section at <paramref name="sectionIndex"/>.
        /// </summary>
        public void MoveToSection(int sectionIndex)
        {
            this.sectionIndex = sectionIndex;
        }
    }

    /// <summary>
    /// A named style.
    /// </summary>
    public class Style
    {
        internal Style(StyleType type, string name)
        {
            Type = type;
            Name = name;
        }

        internal StyleType Type { get; }

        /// <summary>
        /// Name of the style.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Paragraph formatting of the style.
        /// </summary>
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        /// <summary>
        /// Font of the style.
        /// </summary>
        public Font Font { get; } = new Font();
    }

    /// <summary>
    /// The styles of a document.
    /// </summary>
    public class StyleCollection : IEnumerable<Style>
    {
        private readonly List<Style> items = new List<Style>();

        internal StyleCollection()
        {
        }

        /// <summary>
        /// The number of styles.
        /// </summary>
        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Adds a new style.
        /// </summary>
        public Style Add(StyleType type, string name)
        {
            Style style = new Style(type, name);
            items.Add(style);
            return style;
        }

        /// <summary>
        /// Enumerates the styles.
        /// </summary>
        public IEnumerator<Style> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
