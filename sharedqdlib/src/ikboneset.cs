/*
 * Describes an IK bone set: a tag, a table of ikbone rows keyed by their "name" field, and minimum
 * and maximum constraint vectors whose descriptions give movement per direction in degrees.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Export;
using Quickdata.Engine;

namespace sharedqdlib
{
    public class ikboneset : RecordQDItem
    {    
        private StringQDItem tag = new StringQDItem();
        private TableQDItem bonetable = new TableQDItem(new ikbone(), "name");
        private Quickdata.Engine.Vector3DQDItem vMinConstraint = new Quickdata.Engine.Vector3DQDItem();
        private Quickdata.Engine.Vector3DQDItem vMaxConstraint = new Quickdata.Engine.Vector3DQDItem();

        public ikboneset ()
        {	
            vMinConstraint.Description = "How much the bone can move in the negative direction, in degrees";
            vMaxConstraint.Description = "How much the bone can move in the positive direction, in degrees";
        }
    }

}
