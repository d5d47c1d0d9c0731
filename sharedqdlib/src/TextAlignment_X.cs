/*
 * Horizontal alignment choices Left, Center and Right, numbered 0 to 2.
 */
using Quickdata;
using Quickdata.Components;

namespace sharedqdlib
{
    [Description("Horizontal text alignment")]
    [Publish]
    public enum TextAlignment_X
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
