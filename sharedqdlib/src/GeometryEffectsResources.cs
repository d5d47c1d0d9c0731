using Quickdata.Components;

namespace sharedqdlib
{
    /// <summary>
    /// Resources used by the GeomFXMan in the engine, as a sub-record of GameSettings.
    /// </summary>
    public class GeometryEffectsResources : RecordQDItem
    {
    }
}
