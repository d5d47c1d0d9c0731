/*
 * Defines the NPCSpawnData project record, whose only field is a WeaponType enum read from
 * WeaponType.enum. Its constructor attaches a translator naming weapontypes.h and EWeaponType.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;

/*
 *	NPCSpawnData
 * 
 */
namespace classlib
{
    [Project("NPCSpawnData", ".qd", "NPC (*.qd)|*.qd", null)]
    public class NPCSpawnData : RecordQDItem
    {
        EnumFromFileQDItem WeaponType = new EnumFromFileQDItem("WeaponType.enum", true);

        public NPCSpawnData()
        {
            WeaponType.SetEnumTranslator("weapontypes.h", "EWeaponType");
        }
    }
}
