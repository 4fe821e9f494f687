/*
 * Sample metadata choices, each labelled through a Description attribute.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    public enum SampleMetadataOptions
    {
        [Description("-None-")]
        None,

        [Description("Sample Option...")]
        SampleOption,
    }
}
