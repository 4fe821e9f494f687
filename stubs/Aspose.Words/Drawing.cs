// Stand-in for the Aspose.Words.Drawing namespace of the Aspose.Words library (paid licence, not used): Shape, ImageData
// and the enumerations that the program's report code uses. DocxWriter.cs writes image shapes as inline or anchored
// DrawingML pictures and text boxes as VML text boxes.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Aspose.Words.Drawing
{
    /// <summary>
    /// Kinds of shape.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>
        /// A picture.
        /// </summary>
        Image,

        /// <summary>
        /// A text box holding paragraphs.
        /// </summary>
        TextBox
    }

    /// <summary>
    /// Which sides text wraps around a shape on.
    /// </summary>
    public enum WrapSide
    {
        /// <summary>
        /// Both sides.
        /// </summary>
        Both,

        /// <summary>
        /// The side with more room.
        /// </summary>
        Largest
    }

    /// <summary>
    /// How text wraps around a shape.
    /// </summary>
    public enum WrapType
    {
        /// <summary>
        /// The shape sits in the line, like a character.
        /// </summary>
        Inline,

        /// <summary>
        /// The shape floats over the text.
        /// </summary>
        None
    }

    /// <summary>
    /// Horizontal alignment of a floating shape.
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Not aligned: placed at the left of its column.
        /// </summary>
        None,

        /// <summary>
        /// Left.
        /// </summary>
        Left,

        /// <summary>
        /// Centred.
        /// </summary>
        Center,

        /// <summary>
        /// Right.
        /// </summary>
        Right
    }

    /// <summary>
    /// Vertical alignment of a floating shape.
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Not aligned: placed at the top of its paragraph.
        /// </summary>
        None,

        /// <summary>
        /// Centred.
        /// </summary>
        Center
    }

    /// <summary>
    /// A picture or text box, placed in a paragraph. Lengths are in points.
    /// </summary>
    public class Shape : CompositeNode
    {
        /// <summary>
        /// Creates a shape; a text box holds the paragraphs added to its child nodes.
        /// </summary>
        public Shape(Document doc, ShapeType shapeType) : base(doc)
        {
            ShapeType = shapeType;
        }

        internal ShapeType ShapeType { get; }

        /// <summary>
        /// Width; when only the height of a picture is set, the width follows the image's proportions.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Height; when only the width of a picture is set, the height follows the image's proportions.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Space kept free above the shape.
        /// </summary>
        public double DistanceTop { get; set; }

        /// <summary>
        /// Space kept free below the shape.
        /// </summary>
        public double DistanceBottom { get; set; }

        /// <summary>
        /// Space kept free left of the shape.
        /// </summary>
        public double DistanceLeft { get; set; }

        /// <summary>
        /// Space kept free right of the shape.
        /// </summary>
        public double DistanceRight { get; set; }

        /// <summary>
        /// Which sides text wraps on.
        /// </summary>
        public WrapSide WrapSide { get; set; }

        /// <summary>
        /// How text wraps around the shape.
        /// </summary>
        public WrapType WrapType { get; set; } = WrapType.None;

        /// <summary>
        /// Whether the shape is filled.
        /// </summary>
        public bool Filled { get; set; } = true;

        /// <summary>
        /// Whether the shape has an outline.
        /// </summary>
        public bool Stroked { get; set; } = true;

        /// <summary>
        /// Outline width.
        /// </summary>
        public double StrokeWeight { get; set; } = 0.75;

        /// <summary>
        /// Horizontal alignment of a floating shape in its column.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// Vertical alignment of a floating shape.
        /// </summary>
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Whether a floating shape in a table is laid out inside its cell.
        /// </summary>
        public bool IsLayoutInCell { get; set; } = true;

        /// <summary>
        /// Font of the shape's anchor character.
        /// </summary>
        public Font Font { get; private set; } = new Font();

        /// <summary>
        /// The picture of the shape.
        /// </summary>
        public ImageData ImageData { get; private set; } = new ImageData();

        internal override Node CloneNode()
        {
            Shape copy = (Shape)base.CloneNode();
            copy.Font = Font.Clone();
            return copy;
        }
    }

    /// <summary>
    /// The picture of a shape.
    /// </summary>
    public class ImageData
    {
        internal ImageData()
        {
        }

        /// <summary>
        /// The image file's bytes, or null.
        /// </summary>
        internal byte[] Bytes { get; set; }

        /// <summary>
        /// Sets the image from a file.
        /// </summary>
        public void SetImage(string fileName)
        {
            Bytes = File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// Sets the image from a stream, read from its start when it can seek.
        /// </summary>
        public void SetImage(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Bytes = copy.ToArray();
            }
        }

        /// <summary>
        /// Sets the image from an image, stored as PNG.
        /// </summary>
        public void SetImage(Image image)
        {
            using (MemoryStream png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                Bytes = png.ToArray();
            }
        }

        /// <summary>
        /// The MIME type of the image, from its first bytes.
        /// </summary>
        internal string ContentType
        {
            get
            {
                if (Bytes.Length > 44 && Bytes[0] == 1 && Bytes[40] == 0x20 && Bytes[41] == 0x45 && Bytes[42] == 0x4D && Bytes[43] == 0x46)
                {
                    return "image/x-emf";
                }
                if (Bytes.Length > 4 && Bytes[0] == 0xD7 && Bytes[1] == 0xCD && Bytes[2] == 0xC6 && Bytes[3] == 0x9A)
                {
                    return "image/x-wmf";
                }
                if (Bytes.Length > 2 && Bytes[0] == 0xFF && Bytes[1] == 0xD8)
                {
                    return "image/jpeg";
                }
                if (Bytes.Length > 2 && Bytes[0] == (byte)'B' && Bytes[1] == (byte)'M')
                {
                    return "image/bmp";
                }
                if (Bytes.Length > 3 && Bytes[0] == (byte)'G' && Bytes[1] == (byte)'I' && Bytes[2] == (byte)'F')
                {
                    return "image/gif";
                }
                return "image/png";
            }
        }

        /// <summary>
        /// The image's own size in points.
        /// </summary>
        internal SizeF GetSizeInPoints()
        {
            using (MemoryStream stream = new MemoryStream(Bytes))
            using (Image image = Image.FromStream(stream))
            {
                return new SizeF(image.Width / image.HorizontalResolution * 72f, image.Height / image.VerticalResolution * 72f);
            }
        }
    }
}
