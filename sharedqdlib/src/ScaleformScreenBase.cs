/*
 * Base for Scaleform screen records. By default AppendExtraDataset adds nothing and
 * GetScaleformReference returns null, so callers must allow for null.
 */
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace sharedqdlib
{
    public class ScaleformScreenBase : RecordQDItem
    {
        public virtual void AppendExtraDataset( DatasetMaker dataset )
        {
        }

        public virtual ScaleformReferenceQDItem GetScaleformReference()
        {
            return null;
        }
    }
}
