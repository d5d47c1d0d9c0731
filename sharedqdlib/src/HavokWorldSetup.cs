using Quickdata.Components;

namespace sharedqdlib
{
    /// <summary>
    /// Havok simulation world construction parameters, as a sub-record of GameSettings.
    /// </summary>
    public class HavokWorldSetup : RecordQDItem
    {
    }
}
