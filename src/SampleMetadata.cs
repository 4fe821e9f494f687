/*
 * SampleMetadata: the property metadata that the drawing controls
 * register their dependency properties with. It only carries a SampleMetadataOptions value; each
 * owner's OnPropertyChanged override reads Options and, when SampleOption is set, queues its own
 * redraw.
 */
using System.Windows;

namespace GARNOMEX
{
    /// <summary>
    /// Property metadata that tags a dependency property with SampleMetadataOptions, so the owner's
    /// OnPropertyChanged can tell which property changes must redraw it.
    /// </summary>
    public class SampleMetadata : PropertyMetadata
    {
        /// <summary>
        /// Creates metadata with the property's default value and its options.
        /// </summary>
        /// <param name="defaultValue">Default value of the dependency property.</param>
        /// <param name="options">SampleOption marks a property whose change redraws the owner.</param>
        public SampleMetadata(object defaultValue, SampleMetadataOptions options)
            : base(defaultValue)
        {
            Options = options;
        }

        /// <summary>
        /// The options given at registration; tested with HasFlag or a bitwise and.
        /// </summary>
        public SampleMetadataOptions Options { get; private set; }
    }
}
