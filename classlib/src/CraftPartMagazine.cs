/*
 * Describes a magazine craft part with four settings: a clip capacity that defaults to 10, a
 * single-ammo reload flag that is off by default, a chassis model reference kept out of the
 * dataset, and a table of chassis model overrides for each payload type. It reports its slot as
 * the magazine weapon slot.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Engine;
using Quickdata.QDUtilities;
using Quickdata.Assertions;


namespace classlib
{
    [Project("CraftPartMagazine", "CraftParts", ".qd", "CraftPartMagazine (*.qd)|*.qd", null)]
	public class CraftPartMagazine : CraftPartBase
	{
		IntQDItem   ClipCapacity = new IntQDItem();
        BoolQDItem  SingleAmmoReload = new BoolQDItem();
        ObjectReference   ChassisModel = new ObjectReference();
        TableQDItem PayloadChassisModelOverride = new TableQDItem( new CraftPartModelOverride(), "PayloadType" );
		
		public CraftPartMagazine() : base()
		{
			ClipCapacity.DefaultValue = 10;
			SingleAmmoReload.DefaultValueBool = false;			
            ChassisModel.IncludeInDataset = DatasetMode.EXCLUDE;
		}

        /// <summary>
        /// The base class takes the slot type from this override.
        /// </summary>
        protected override string GetSlotType()
        {
            return "WEAPON_SLOTS_Magazine";
        }
	}
}
