/*
 * Ruler label modes; each Description attribute gives display text.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    public enum RulerLabelMode
    {
        [Description("Normal label")]
        NormalLabel = 0,
        [Description("PST label")]
        PSTLabel,
        
    }
}
