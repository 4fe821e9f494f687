/*
 * Orientation and side-placement options for a staff, no explicit values.
 */
using System.Windows;

namespace GARNOMEX
{
    public enum StaffOrientation
    {
        Horizontal,
        Vertocal,
    }

    public enum StaffLoaction
    {
        left, right, top, bottom
    }

}
