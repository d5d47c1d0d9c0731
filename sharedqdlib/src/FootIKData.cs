using Quickdata.Components;

namespace sharedqdlib
{
    /// <summary>
    /// Foot IK settings of a stance, as a sub-record of Stance.
    /// </summary>
    public class FootIKData : RecordQDItem
    {
    }
}
