using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;

/*
 *	DefaultLoadOuts
 */
namespace classlib
{
    // DefaultLoadOuts item.  Not a lot to see here...
    [Project("DefaultLoadOuts", "DefaultLoadOuts", ".qd", "DefaultLoadOuts (*.qd)|*.qd", null)]
    public class DefaultLoadOuts : RecordQDItem
    {
        /// <summary>
        /// A list of complete loadout records.
        /// </summary>
        VectorQDItem Defaults = new VectorQDItem(new LoadOut());
    }
}
