// Stand-in for the document tree of the Aspose.Words library (paid licence, not used): Node, CompositeNode, NodeCollection,
// Section, SectionCollection, Body, HeaderFooter, Paragraph and Run, with the members that the program's report code calls.
// Document.Save writes the tree as a .docx (DocxWriter.cs); new Document(path) reads one back (DocxReader.cs).
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    /// <summary>
    /// A node of the document tree.
    /// </summary>
    public abstract class Node
    {
        internal Node(Document doc)
        {
            Document = doc;
        }

        /// <summary>
        /// The document the node belongs to.
        /// </summary>
        internal Document Document { get; set; }

        /// <summary>
        /// The node that holds this one, or null.
        /// </summary>
        internal CompositeNode ParentNode { get; set; }

        /// <summary>
        /// Makes a deep copy of the node, not attached to any parent.
        /// </summary>
        internal virtual Node CloneNode()
        {
            Node copy = (Node)MemberwiseClone();
            copy.ParentNode = null;
            return copy;
        }
    }

    /// <summary>
    /// A node that holds child nodes.
    /// </summary>
    public abstract class CompositeNode : Node
    {
        internal CompositeNode(Document doc) : base(doc)
        {
            ChildNodes = new NodeCollection(this);
        }

        /// <summary>
        /// The immediate children of this node.
        /// </summary>
        public NodeCollection ChildNodes { get; private set; }

        /// <summary>
        /// The first child, or null.
        /// </summary>
        public Node FirstChild
        {
            get { return ChildNodes.Items.FirstOrDefault(); }
        }

        /// <summary>
        /// The last child, or null.
        /// </summary>
        public Node LastChild
        {
            get { return ChildNodes.Items.LastOrDefault(); }
        }

        /// <summary>
        /// Inserts <paramref name="newChild"/> just before <paramref name="refChild"/> (at the end when it is null).
        /// </summary>
        public Node InsertBefore(Node newChild, Node refChild)
        {
            ChildNodes.Insert(refChild == null ? ChildNodes.Items.Count : ChildNodes.Items.IndexOf(refChild), newChild);
            return newChild;
        }

        /// <summary>
        /// Inserts <paramref name="newChild"/> just after <paramref name="refChild"/> (at the start when it is null).
        /// </summary>
        public Node InsertAfter(Node newChild, Node refChild)
        {
            ChildNodes.Insert(refChild == null ? 0 : ChildNodes.Items.IndexOf(refChild) + 1, newChild);
            return newChild;
        }

        internal override Node CloneNode()
        {
            CompositeNode copy = (CompositeNode)base.CloneNode();
            copy.ChildNodes = new NodeCollection(copy);
            foreach (Node child in ChildNodes.Items)
            {
                copy.ChildNodes.Add(child.CloneNode());
            }
            return copy;
        }
    }

    /// <summary>
    /// The children of a composite node (also returned as Paragraphs, Runs, Rows and Cells).
    /// </summary>
    public class NodeCollection
    {
        private readonly CompositeNode owner;

        internal NodeCollection(CompositeNode owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The nodes, in document order.
        /// </summary>
        internal List<Node> Items { get; } = new List<Node>();

        /// <summary>
        /// Appends a node; a node that already has a parent is moved.
        /// </summary>
        public void Add(Node node)
        {
            Insert(Items.Count, node);
        }

        /// <summary>
        /// Removes the node at <paramref name="index"/>.
        /// </summary>
        public void RemoveAt(int index)
        {
            Items[index].ParentNode = null;
            Items.RemoveAt(index);
        }

        internal void Insert(int index, Node node)
        {
            if (node.ParentNode != null)
            {
                NodeCollection old = node.ParentNode.ChildNodes;
                int oldIndex = old.Items.IndexOf(node);
                if (old == this && oldIndex < index)
                {
                    index--;
                }
                old.RemoveAt(oldIndex);
            }
            node.ParentNode = owner;
            Items.Insert(index, node);
        }
    }

    /// <summary>
    /// A section: a body, its headers and footers, and its page setup.
    /// </summary>
    public class Section : CompositeNode
    {
        internal Section(Document doc) : base(doc)
        {
            PageSetup = new PageSetup();
        }

        /// <summary>
        /// Page size, margins and page numbering of the section.
        /// </summary>
        public PageSetup PageSetup { get; private set; }

        /// <summary>
        /// The main text of the section.
        /// </summary>
        public Body Body
        {
            get { return ChildNodes.Items.OfType<Body>().FirstOrDefault(); }
        }

        /// <summary>
        /// Makes a deep copy of the section.
        /// </summary>
        public Section Clone()
        {
            return (Section)CloneNode();
        }

        internal override Node CloneNode()
        {
            Section copy = (Section)base.CloneNode();
            copy.PageSetup = PageSetup.Clone();
            return copy;
        }
    }

    /// <summary>
    /// The sections of a document.
    /// </summary>
    public class SectionCollection
    {
        private readonly Document doc;

        internal SectionCollection(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// The section at <paramref name="index"/>.
        /// </summary>
        public Section this[int index]
        {
            get { return doc.ChildNodes.Items.OfType<Section>().ElementAt(index); }
        }

        /// <summary>
        /// The number of sections.
        /// </summary>
        public int Count
        {
            get { return doc.ChildNodes.Items.OfType<Section>().Count(); }
        }

        /// <summary>
        /// Appends a section to the document.
        /// </summary>
        public void Add(Section section)
        {
            doc.ChildNodes.Add(section);
        }
    }

    /// <summary>
    /// The main text of a section: paragraphs and tables.
    /// </summary>
    public class Body : CompositeNode
    {
        internal Body(Document doc) : base(doc)
        {
        }

        /// <summary>
        /// The block nodes of the body (paragraphs and tables).
        /// </summary>
        public NodeCollection Paragraphs
        {
            get { return ChildNodes; }
        }
    }

    /// <summary>
    /// Kinds of header and footer.
    /// </summary>
    public enum HeaderFooterType
    {
        /// <summary>
        /// Header of every page.
        /// </summary>
        HeaderPrimary,

        /// <summary>
        /// Footer of every page.
        /// </summary>
        FooterPrimary
    }

    /// <summary>
    /// A header or footer of a section.
    /// </summary>
    public class HeaderFooter : CompositeNode
    {
        /// <summary>
        /// Creates an empty header or footer.
        /// </summary>
        public HeaderFooter(Document doc, HeaderFooterType headerFooterType) : base(doc)
        {
            HeaderFooterType = headerFooterType;
        }

        internal HeaderFooterType HeaderFooterType { get; }

        /// <summary>
        /// The block nodes of the header or footer.
        /// </summary>
        public NodeCollection Paragraphs
        {
            get { return ChildNodes; }
        }
    }

    /// <summary>
    /// A paragraph: runs and shapes.
    /// </summary>
    public class Paragraph : CompositeNode
    {
        /// <summary>
        /// Creates an empty paragraph.
        /// </summary>
        public Paragraph(Document doc) : base(doc)
        {
            ParagraphFormat = new ParagraphFormat();
        }

        /// <summary>
        /// Formatting of the paragraph.
        /// </summary>
        public ParagraphFormat ParagraphFormat { get; private set; }

        /// <summary>
        /// The inline nodes of the paragraph (runs and shapes).
        /// </summary>
        public NodeCollection Runs
        {
            get { return ChildNodes; }
        }

        internal override Node CloneNode()
        {
            Paragraph copy = (Paragraph)base.CloneNode();
            copy.ParagraphFormat = ParagraphFormat.Clone();
            return copy;
        }
    }

    /// <summary>
    /// A run of text with one font.
    /// </summary>
    public class Run : Node
    {
        /// <summary>
        /// Creates an empty run.
        /// </summary>
        public Run(Document doc) : base(doc)
        {
            Font = new Font();
        }

        /// <summary>
        /// Font of the run.
        /// </summary>
        public Font Font { get; private set; }

        /// <summary>
        /// Text of the run.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        internal override Node CloneNode()
        {
            Run copy = (Run)base.CloneNode();
            copy.Font = Font.Clone();
            return copy;
        }
    }
}
