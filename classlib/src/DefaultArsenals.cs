using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;

/*
 *	DefaultArsenals
 */
namespace classlib
{
    // DefaultArsenals item.  Not a lot to see here...
    [Project("DefaultArsenals", "DefaultArsenals", ".qd", "DefaultArsenals (*.qd)|*.qd", null)]
    public class DefaultArsenals : RecordQDItem
    {
        /// <summary>
        /// A list of arsenal entries, each a weapon type with a blueprint.
        /// </summary>
        VectorQDItem Defaults = new VectorQDItem(new ArsenalEntry());
    }
}
