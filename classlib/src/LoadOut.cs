/*
 * Defines a load-out record, which pairs a GameText name with two arsenal entries and an equipment
 * reference. It also defines the arsenal entry record it reuses, which pairs a weapon type enum
 * with a CustomWeapon blueprint.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;

/*
 *	LoadOut
 */
namespace classlib
{
    // LoadOut item.
    public class LoadOut : RecordQDItem
    {
        PointerQDItem LoadOutName = new PointerQDItem(typeof(sharedqdlib.GameText));
        ArsenalEntry Weapon1 = new ArsenalEntry();
        ArsenalEntry Weapon2 = new ArsenalEntry();
        QuickdataReferenceQDItem Equipment = new QuickdataReferenceQDItem(typeof(EquipmentBase));
    }

    // Arsenal Entry item.
    public class ArsenalEntry : RecordQDItem
    {
        EnumFromFileQDItem WeaponType = new EnumFromFileQDItem("WeaponType.enum", true);
        QuickdataReferenceQDItem BluePrint = new QuickdataReferenceQDItem(typeof(CustomWeapon));

        public ArsenalEntry()
        {
            // New entries start as the custom rocket launcher type.
            WeaponType.DefaultValue = "WEAPON_TYPE_CustomRocketLauncher";
        }
    }
}
