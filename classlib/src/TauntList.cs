using Quickdata;
using Quickdata.Components.ResourceReferences;
using Quickdata.Components;

namespace classlib
{
    /*
     * 
     * TauntList
     * A simple list of qdreferences, to be filled with tauntdata or functionally derived classes.
     * 
     */
    [Project("TauntList", "Taunt", ".qd", "TauntList (*.qd)|*.qd", null)]
    public class TauntList : RecordQDItem
    {
        /// <summary>
        /// The ChildTemplate restricts each list entry to TauntData or types derived from it.
        /// </summary>
        VectorQDItem Taunts = new VectorQDItem(new QuickdataReferenceQDItem());
        public TauntList()
        {
            ((QuickdataReferenceQDItem)Taunts.ChildTemplate).QuickdataType = typeof(TauntData);
        }
    }
}
