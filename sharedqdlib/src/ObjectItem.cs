/*
 * Wraps a single object resource reference in a record; the field is public, so other code can
 * reach it directly.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    public class ObjectItem : RecordQDItem
    {
        public ObjectReference objectResource = new ObjectReference();

        public ObjectItem()
        {
            this.objectResource.Description = "An object resource.";
        }
    }
}
