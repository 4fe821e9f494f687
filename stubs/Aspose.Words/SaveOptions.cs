// Stand-in for SaveOptions and DocSaveOptions of the Aspose.Words.Saving namespace (Aspose.Words library, paid licence,
// not used). The rendering options (images, XPS, PDF) are in Rendering.cs.
namespace Aspose.Words.Saving
{
    /// <summary>
    /// Options for <see cref="Document.Save(string, SaveOptions)"/>.
    /// </summary>
    public abstract class SaveOptions
    {
        internal SaveOptions(SaveFormat saveFormat)
        {
            SaveFormat = saveFormat;
        }

        internal SaveFormat SaveFormat { get; }
    }

    /// <summary>
    /// Options for saving as a Word document or template (written as .docx content).
    /// </summary>
    public class DocSaveOptions : SaveOptions
    {
        /// <summary>
        /// Creates options for <paramref name="saveFormat"/> (Doc, Docx, Dot or Dotm).
        /// </summary>
        public DocSaveOptions(SaveFormat saveFormat) : base(saveFormat)
        {
        }
    }
}
