// Stand-in for Spire.Doc's Document and FileFormat (the Spire.Doc library is not available here).
// A document is kept as the bytes of a WordprocessingML (.docx) package and edited through DocumentFormat.OpenXml.
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using MailMerge = Spire.Doc.Reporting.MailMerge;

namespace Spire.Doc
{
    /// <summary>
    /// File formats a document can be saved in.
    /// </summary>
    public enum FileFormat
    {
        /// <summary>
        /// Word document; written as .docx content whatever the file extension.
        /// </summary>
        Doc,

        /// <summary>
        /// Word document (.docx content).
        /// </summary>
        Docx,

        /// <summary>
        /// Word template; written as .docx content whatever the file extension.
        /// </summary>
        Dot,

        /// <summary>
        /// Simple HTML holding the text of the body's paragraphs and tables.
        /// </summary>
        Html
    }

    /// <summary>
    /// A Word document loaded from a file (a .docx package, whatever its extension).
    /// </summary>
    public class Document
    {
        /// <summary>
        /// The bytes of the document's .docx package.
        /// </summary>
        private byte[] m_Package;

        /// <summary>
        /// Mail merge of this document.
        /// </summary>
        private readonly MailMerge m_MailMerge;

        /// <summary>
        /// Loads a Word document (.docx content, whatever the extension) from a file.
        /// </summary>
        /// <param name="fileName">Path of the document.</param>
        public Document(string fileName)
            : this(File.ReadAllBytes(fileName))
        {
            // Opened once so that a file that is not a Word package fails here, where the caller catches it.
            using (MemoryStream stream = new MemoryStream(m_Package, false))
            using (WordprocessingDocument.Open(stream, false))
            {
            }
        }

        /// <summary>
        /// Creates a document over the given package bytes.
        /// </summary>
        /// <param name="package">The bytes of a .docx package.</param>
        private Document(byte[] package)
        {
            m_Package = package;
            m_MailMerge = new MailMerge(this);
        }

        /// <summary>
        /// Mail merge of this document.
        /// </summary>
        public MailMerge MailMerge
        {
            get { return m_MailMerge; }
        }

        /// <summary>
        /// The bytes of the document's .docx package, replaced by the mail merge.
        /// </summary>
        internal byte[] Package
        {
            get { return m_Package; }
            set { m_Package = value; }
        }

        /// <summary>
        /// Returns an independent copy of the document.
        /// </summary>
        /// <returns>The copy.</returns>
        public Document Clone()
        {
            return new Document((byte[])m_Package.Clone());
        }

        /// <summary>
        /// Releases the document's content.
        /// </summary>
        public void Close()
        {
            m_Package = null;
        }

        /// <summary>
        /// Saves the document to a file.
        /// </summary>
        /// <param name="fileName">Path of the file to write.</param>
        /// <param name="fileFormat">Format to write.</param>
        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveToFile(stream, fileFormat);
            }
        }

        /// <summary>
        /// Saves the document to a stream.
        /// </summary>
        /// <param name="stream">Stream to write to.</param>
        /// <param name="fileFormat">Format to write.</param>
        public void SaveToFile(Stream stream, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.Html)
            {
                byte[] html = Encoding.UTF8.GetBytes(ToHtml());
                stream.Write(html, 0, html.Length);
            }
            else
            {
                stream.Write(m_Package, 0, m_Package.Length);
            }
            stream.Flush();
        }

        /// <summary>
        /// Writes the text of the body's paragraphs and tables as simple HTML.
        /// </summary>
        /// <returns>The HTML page.</returns>
        private string ToHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\r\n<html>\r\n<head><meta charset=\"utf-8\" /></head>\r\n<body>\r\n");
            using (MemoryStream stream = new MemoryStream(m_Package, false))
            using (WordprocessingDocument word = WordprocessingDocument.Open(stream, false))
            {
                foreach (OpenXmlElement element in word.MainDocumentPart.Document.Body.ChildElements)
                {
                    if (element is Paragraph paragraph)
                    {
                        html.Append("<p>").Append(ParagraphText(paragraph)).Append("</p>\r\n");
                    }
                    else if (element is Table table)
                    {
                        html.Append("<table border=\"1\">\r\n");
                        foreach (TableRow row in table.Elements<TableRow>())
                        {
                            html.Append("<tr>");
                            foreach (TableCell cell in row.Elements<TableCell>())
                            {
                                html.Append("<td>");
                                html.Append(string.Join("<br />", cell.Descendants<Paragraph>().Select(ParagraphText)));
                                html.Append("</td>");
                            }
                            html.Append("</tr>\r\n");
                        }
                        html.Append("</table>\r\n");
                    }
                }
            }
            html.Append("</body>\r\n</html>\r\n");
            return html.ToString();
        }

        /// <summary>
        /// The HTML-encoded text of a paragraph (its w:t elements, without field codes).
        /// </summary>
        /// <param name="paragraph">The paragraph.</param>
        /// <returns>The encoded text.</returns>
        private static string ParagraphText(Paragraph paragraph)
        {
            return WebUtility.HtmlEncode(string.Concat(paragraph.Descendants<Text>().Select(t => t.Text)));
        }
    }
}
